/*
 * Shows the records from PondDb.ComData.GetList(-1) as ComItem2 controls after the add button in
 * vContent. A 500 ms timer either rebuilds the whole list when mIsLoad is set, or re-applies each
 * cached model to its item. Item updates and dialog saves only set the flag, so rebuilding always
 * happens on a later tick.
 */
using Pond.Widgets;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using PondDb.Models;
using System.Collections.Generic;
using Pond.Controls2;

namespace Pond.Pages2
{
    /// <summary>
    /// ComPage2.xaml
    /// </summary>
    public partial class ComPage2 : UserControl
    {
        public ComPage2()
        {
            InitializeComponent();
            loadData();
            mTimer = new DispatcherTimer();
            mTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            mTimer.Tick += MTimer_Tick;
            mTimer.Start();
        }

        private void MTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (mIsLoad)
                {
                    loadData();
                    mIsLoad = false;
                }
                else
                {
                    // Child i+1 holds mList[i] because index 0 is vAdd; no database query happens
                    // here, and the empty catch swallows any cast or index failure.
                    for (int i = 0; i < mList.Count; i++)
                    {
                        (vContent.Children[i + 1] as ComItem2).SetData(mList[i]);
                    }
                }
            }
            catch
            {
            }
        }

        private void loadData()
        {
            // Clearing and re-adding vAdd keeps the add button first, which the tick's i+1 offset
            // relies on.
            vContent.Children.Clear();
            vContent.Children.Add(vAdd);
            mList = PondDb.ComData.GetList(-1);
            foreach (var it in mList)
            {
                ComItem2 item = new ComItem2();
                item.SetData(it);
                // Setting the flag instead of reloading avoids clearing vContent while the item
                // raising the event is still in it.
                item.DataUpdated += () =>
                {
                    mIsLoad = true;
                };
                vContent.Children.Add(item);
            }
        }

        private void vAdd_Click(object sender, RoutedEventArgs e)
        {
            ComSave cs = new ComSave();
            // A blank ComModel opens the dialog for a new record; ShowDialog blocks until it
            // closes.
            cs.SetData(new ComModel());
            cs.Saved += () =>
            {
                mIsLoad = true;
            };
            cs.ShowDialog();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (mTimer != null)
            {
                // Stopping the timer ends the polling once the page leaves the tree, e.g. when
                // SettingPage2 clears its content.
                mTimer.Stop();
            }
        }

        private List<ComModel> mList;

        private bool mIsLoad;

        private DispatcherTimer mTimer;
    }
}
