/*
 * Shows one pond's title and up to SIZE collector tiles, one PondItem2 per collector in list
 * order. The tiles are created on the first SetData call only. Later calls reuse them by index and
 * just refresh their data.
 */
using Newtonsoft.Json;
using PondDb;
using PondDb.Models;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Pond.Controls2
{
    /// <summary>
    /// PondCard2.xaml 的交互逻辑
    /// </summary>
    public partial class PondCard2 : UserControl
    {
        private const int SIZE = 12;
        private bool mIsInit;
        private PondModel mData;
        private List<CollectorModel> mCollectors;

        public PondCard2()
        {
            InitializeComponent();
        }

        public void SetData(PondModel data, List<CollectorModel> collectors)
        {
            mData = data;
            mCollectors = collectors;

            vTitle.Text = string.Format("鱼池{0}", mData.No);
            // Later calls index into the children built here, so they rely on the collector count
            // not having grown since the first call.
            if (!mIsInit)
            {
                vContent.Children.Clear();
                // With 15 collectors, only the first 12 get a tile and the rest are not shown.
                for (var i = 0; i < mCollectors.Count && i < SIZE; i++)
                {
                    PondItem2 item = new PondItem2();
                    vContent.Children.Add(item);
                }
            }
            for (var i = 0; i < mCollectors.Count && i < SIZE; i++)
            {
                var collector = mCollectors[i];
                (vContent.Children[i] as PondItem2).SetData(collector);
            }
            mIsInit = true;
        }
    }
}
