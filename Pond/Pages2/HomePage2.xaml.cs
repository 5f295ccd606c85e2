/*
 * Builds, for each pond from PondData.GetList, a selector item in vLeft, its collector list, a
 * PondCard2 and a SwitchCard2, kept in lists that share the pond's position as index. A selection
 * only records the index and a flag. A 100 ms timer applies a pending change by updating check
 * marks and swapping the chosen cards into vContent, and on every tick calls SetData again on the
 * shown cards with the same pond and collector lists. The timer stops when the control unloads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Pond.Controls2;
using PondDb;
using PondDb.Models;

namespace Pond.Pages2
{
    /// <summary>
    /// HomePage2.xaml
    /// </summary>
    public partial class HomePage2 : UserControl
    {
        public HomePage2()
        {
            InitializeComponent();
            initView();
        }
        
        private void initView()
        {
            this.Unloaded += HomePage2_Unloaded;
            mPonds = PondData.GetList();
            // Index i in mPonds, vLeft, mCollectors, mPondCards and mSwitchCards always refers to
            // the same pond; the tick depends on this.
            for (int i = 0; i < mPonds.Count; i++)
            {
                SelectedItem2 item = new SelectedItem2();
                item.No = mPonds[i].No;
                item.Index = i;
                item.Selected += Item_Selected;
                vLeft.Children.Add(item);

                var list = CollectorData.GetList(mPonds[i].Id);
                mCollectors.Add(list);

                PondCard2 card = new PondCard2();
                card.SetData(mPonds[i], list);
                mPondCards.Add(card);

                SwitchCard2 switchCard = new SwitchCard2();
                switchCard.SetData(mPonds[i]);
                mSwitchCards.Add(switchCard);
            }
            // With no ponds the flag is still set, so every tick indexes an empty list and throws
            // before clearing it; the empty catch swallows this.
            setIndex(0);
            // A single pond, or none, needs no selector, so the left column is hidden.
            if (mPonds.Count <= 1)
            {
                vLeft.Visibility = Visibility.Collapsed;
            }
            mTimer = new DispatcherTimer();
            mTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            mTimer.Tick += MTimer_Tick;
            mTimer.Start();
        }

        private void MTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if(mChangeIndex)
                {
                    for (int i = 0; i < vLeft.Children.Count; i++)
                    {
                        (vLeft.Children[i] as SelectedItem2).IsChecked = (i == mSelectedIndex);
                    }
                    vContent.Children.Clear();
                    vContent.Children.Add(mPondCards[mSelectedIndex]);
                    // The switch card is added only when SwitchId is above zero, so
                    // vContent.Children[1] exists only in that case.
                    if(mPonds[mSelectedIndex].SwitchId > 0)
                    {
                        vContent.Children.Add(mSwitchCards[mSelectedIndex]);
                    }
                    mChangeIndex = false;
                }
                if (mPonds.Count > 0)
                {
                    (vContent.Children[0] as PondCard2).SetData(mPonds[mSelectedIndex], mCollectors[mSelectedIndex]);
                    // The same SwitchId test as the change block keeps index 1 valid, e.g.
                    // SwitchId 0 leaves only the pond card.
                    if (mPonds[mSelectedIndex].SwitchId > 0)
                    {
                        (vContent.Children[1] as SwitchCard2).SetData(mPonds[mSelectedIndex]);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void HomePage2_Unloaded(object sender, RoutedEventArgs e)
        {
            mTimer.Stop();
        }

        private void setIndex(int index)
        {
            // No UI is touched here; the next tick applies the change, at most 100 ms later.
            mSelectedIndex = index;
            mChangeIndex = true;
        }

        private void Item_Selected(int index)
        {
            // index is the Index given to the SelectedItem2 at creation.
            setIndex(index);
        }

        /// <summary>
        /// One collector list per pond, loaded once at start and reused on every tick.
        /// </summary>
        private List<List<CollectorModel>> mCollectors = new List<List<CollectorModel>>();
        private List<PondCard2> mPondCards = new List<PondCard2>();
        private List<SwitchCard2> mSwitchCards = new List<SwitchCard2>();
        private DispatcherTimer mTimer;

        private List<PondModel> mPonds;
        private int mSelectedIndex;
        private bool mChangeIndex;
    }
}
