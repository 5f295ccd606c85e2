/*
 * Plots one day of a collector's samples as a line chart, one stored value per tab, and can export
 * it as a PNG. SetData stores the collector and sets the date picker, whose ValueChanged runs
 * loadData. loadData fetches that day's samples, sizes the chart and sets the title and tab
 * captions for the collector's kind. The series itself is drawn in vTab_TabChanged when the tab
 * header raises TabChanged. The gap value sets pixels per sample and so the chart width.
 */
using DmUI;
using PondDb;
using PondDb.Models;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pond.Widgets
{
    public partial class CollectorSample : Form
    {
        /// <summary>
        /// Null until SetData; vTab_TabChanged draws nothing while it is null.
        /// </summary>
        CollectorModel mData;

        /// <summary>
        /// Replaced by each loadData; setGap and vTab_TabChanged both read it, so it must be loaded
        /// before either runs.
        /// </summary>
        List<SampleModel> mSamples;

        /// <summary>
        /// Lowest and highest value plotted on the current tab. -1 means no value yet, and addPoint
        /// replaces it with the first value it sees.
        /// </summary>
        double mMin;
        double mMax;

        private System.Drawing.Point mouseLocation;
        private bool isDragging;

        public CollectorSample()
        {
            InitializeComponent();

            vTab.TabChanged += vTab_TabChanged;
        }

        #region 拖动

        private void _MouseDown(object sender, MouseEventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                isDragging = false;
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                // Negated press point; _MouseMove adds it to the cursor's screen position, which
                // keeps the grabbed spot under the cursor.
                this.mouseLocation = new System.Drawing.Point(-e.X, -e.Y);
                this.isDragging = true;
            }
        }

        private void _MouseMove(object sender, MouseEventArgs e)
        {
            if (this.isDragging)
            {
                System.Drawing.Point currentScreenPos = Control.MousePosition;
                currentScreenPos.Offset(this.mouseLocation.X, this.mouseLocation.Y);
                this.Location = currentScreenPos;
            }
        }

        private void _MouseUp(object sender, MouseEventArgs e)
        {
            if (this.isDragging)
            {
                this.isDragging = false;
            }
        }

        #endregion

        /// <summary>
        /// Widens the chart to gap pixels per sample, but never below 1598, the width of the
        /// scrolling panel that holds it. With 100 samples and a gap of 30 the chart is 3000 wide;
        /// with 40 samples it stays 1598.
        /// </summary>
        void setGap()
        {
            var gap = int.Parse(vGap.Text);
            var len = mSamples.Count * gap;
            if (len < 1598)
            {
                len = 1598;
            }
            vChart.Width = len;
        }

        void setKeyboard(Control control, int place, double min, double max)
        {
            NumKey key = new NumKey();
            key.SetNum(0);
            key.SetPlace(place);
            key.SetMin(min);
            key.SetMax(max);
            key.SetControl(control);
            // Runs only on confirm: the value goes into the clicked label and the chart is resized
            // at once.
            key.Ok += (s, value) =>
            {
                control.Text = value.ToString();
                setGap();
                key.Close();
            };
            // Blocks until the pad closes. It is disposed here because a form shown as a dialog is
            // not disposed by closing it.
            key.ShowDialog();
            key.Dispose();
        }

        void vTab_TabChanged(int index)
        {
            // Nothing is drawn before SetData or while no tab is selected (index -1).
            if (mData != null && index > -1)
            {
                var series = vChart.Series[0];
                series.Points.Clear();
                // Clearing the points and resetting the bounds gives each tab a fresh series and
                // its own axis range.
                mMin = -1;
                mMax = -1;

                // Maps the tab index to a slot in ExtObj.Data, because some kinds store their
                // values in a different order than their tabs show. For example, for kind 19, tab
                // 2 reads Data[3]; a tab that is not remapped reads its own slot.
                var cur = index;
                // KIND_O2 and KIND_TEMP swap the first two slots: tab 0 reads Data[1], tab 1 reads
                // Data[0], and a later tab reads its own index.
                if (mData.Kind == CollectorData.KIND_O2)
                {
                    if (index == 0)
                    {
                        cur = 1;
                    }
                    else if (index == 1)
                    {
                        cur = 0;
                    }
                }
                else if (mData.Kind == CollectorData.KIND_TEMP)
                {
                    if (index == 0)
                    {
                        cur = 1;
                    }
                    else if (index == 1)
                    {
                        cur = 0;
                    }
                }
                else if (mData.Kind == 19)
                {
                    if (index == 2)
                    {
                        cur = 3;
                    }
                }
                // Adds one point per sample, in stored order, and each sample's Data must hold
                // slot cur.
                foreach (SampleModel item in mSamples)
                {
                    addPoint(item.ExtObj.Data[cur], item, series);
                }
                // Pads the axis by 0.1 on each side, so values 7.1, 7.5 and 7.2 give an axis from
                // 7.0 to 7.6. With no samples both bounds stay -1 and the axis keeps its previous
                // limits.
                if (mMin != -1 && mMax != -1)
                {
                    vChart.ChartAreas[0].AxisY.Maximum = mMax + 0.1;
                    vChart.ChartAreas[0].AxisY.Minimum = mMin - 0.1;
                }
            }
        }

        /// <summary>
        /// Folds value into mMin and mMax, then plots it at the sample's minute. Seconds are always
        /// zero, so samples in the same minute share an X position.
        /// </summary>
        void addPoint(double value, SampleModel item, System.Windows.Forms.DataVisualization.Charting.Series series)
        {
            if (mMax == -1)
            {
                mMax = value;
            }
            else
            {
                if (mMax < value)
                {
                    mMax = value;
                }
            }
            if (mMin == -1)
            {
                mMin = value;
            }
            else
            {
                if (mMin > value)
                {
                    mMin = value;
                }
            }
            series.Points.AddXY(new DateTime(item.Year, item.Month, item.Day, item.Hour, item.Minute, 0), value);
        }

        /// <summary>
        /// Setting the date reaches loadData through vDate_ValueChanged when it changes the
        /// picker's value.
        /// </summary>
        public void SetData(CollectorModel data)
        {
            mData = data;
            vDate.Value = DateTime.Now;
        }

        void loadData()
        {
            // Samples are fetched between the node of the chosen day and the node of the next day,
            // which gives one day of samples per picker date.
            var node = SampleData.GetNode(vDate.Value.Date);
            var nextNode = SampleData.GetNode(vDate.Value.Date.AddDays(1));
            mSamples = SampleData.GetListByCid(mData.Id, node, nextNode);
            // The sample count sets the width, so the chart is resized right after the new samples
            // load.
            setGap();

            // The kind picks the title and the tab captions. A caption's position is the tab index
            // that vTab_TabChanged maps to a Data slot.
            if (mData.Kind == CollectorData.KIND_PH)
            {
                vTitle.Text = "PH-采样曲线";
                vTab.Items = new List<string>() 
                { 
                    "PH", "温度"
                };
            }
            else if (mData.Kind == CollectorData.KIND_DEEP)
            {
                vTitle.Text = "水位-采样曲线";
                vTab.Items = new List<string>() 
                { 
                    "水位"
                };
            }
            else if (mData.Kind == CollectorData.KIND_NH)
            {
                vTitle.Text = "氨氮-采样曲线";
                vTab.Items = new List<string>() 
                { 
                    "浓度","PH","温度"
                };
            }
            else if (mData.Kind == CollectorData.KIND_TEMP)
            {
                vTitle.Text = "温度-采样曲线";
                vTab.Items = new List<string>() 
                { 
                    "温度", "湿度"
                };
            }
            else if (mData.Kind == CollectorData.KIND_O2)
            {
                vTitle.Text = "溶氧-采样曲线";
                vTab.Items = new List<string>() 
                { 
                    "浓度","饱和度","温度"
                };
            }
            else if (mData.Kind == CollectorData.KIND_YH)
            {
                vTitle.Text = "亚硝酸-采样曲线";
                vTab.Items = new List<string>() 
                { 
                    "浓度","温度"
                };
            }
            else if (mData.Kind == CollectorData.KIND_PS)
            {
                vTitle.Text = "水位-采样曲线";
                vTab.Items = new List<string>() 
                { 
                    "水位"
                };
            }
            else if (mData.Kind == CollectorData.KIND_RC)
            {
                vTitle.Text = "余氯-采样曲线";
                vTab.Items = new List<string>() 
                { 
                    "余氯","次氯酸","温度"
                };
            }
            else if (mData.Kind == CollectorData.KIND_FLOW)
            {
                vTitle.Text = "流量-采样曲线";
                vTab.Items = new List<string>() 
                { 
                    "流速"
                };
            }
            else if(mData.Kind== CollectorData.KIND_O22)
            {
                vTitle.Text = "溶氧-采样曲线";
                vTab.Items = new List<string>()
                {
                    "浓度","温度"
                };
            }
            else if (mData.Kind == CollectorData.KIND_FLOW2)
            {
                vTitle.Text = "流量-采样曲线";
                vTab.Items = new List<string>()
                {
                    "流速"
                };
            }
            else if (mData.Kind == CollectorData.KIND_LL)
            {
                vTitle.Text = "水位-采样曲线";
                vTab.Items = new List<string>()
                {
                    "水位"
                };
            }
            else if(mData.Kind== CollectorData.KIND_YH2)
            {
                vTitle.Text = "亚硝酸-采样曲线";
                vTab.Items = new List<string>()
                {
                    "浓度","温度"
                };
            }
            else if (mData.Kind == CollectorData.KIND_NH2)
            {
                vTitle.Text = "氨氮-采样曲线";
                vTab.Items = new List<string>()
                {
                    "浓度"
                };
            }
            else if (mData.Kind == CollectorData.KIND_YH3)
            {
                vTitle.Text = "亚硝酸-采样曲线";
                vTab.Items = new List<string>()
                {
                    "浓度"
                };
            }
            else if (mData.Kind == CollectorData.KIND_NH3)
            {
                vTitle.Text = "氨氮-采样曲线";
                vTab.Items = new List<string>()
                {
                    "浓度"
                };
            }
            else if(Pond.Cut.CutDict.Cuts.ContainsKey(mData.Kind))
            {
                // Kinds not matched above are looked up in CutDict, and that entry sets the title
                // and tabs itself. Any other kind gets a plain title and no tabs.
                Pond.Cut.CutDict.Cuts[mData.Kind].ChartTab(vTitle, vTab);
            }
            else
            {
                vTitle.Text = "采样曲线";
                vTab.Items = null;
            }
        }

        private void vClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vDate_ValueChanged(object sender, EventArgs e)
        {
            loadData();
        }

        private void vExport_Click(object sender, EventArgs e)
        {
            // Saves the chart at the width set by setGap, so the picture includes the parts
            // scrolled out of view. Cancelling the dialog saves nothing.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "图片|*.png";
            dialog.Title = "保存图片";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                var name = dialog.FileName;//返回文件路径
                vChart.SaveImage(name, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
            }
            dialog.Dispose();
        }

        private void vGap_Click(object sender, EventArgs e)
        {
            // The gap is entered as a whole number from 1 to 200 pixels per sample.
            setKeyboard(sender as Control, 0, 1, 200);
        }
    }
}
