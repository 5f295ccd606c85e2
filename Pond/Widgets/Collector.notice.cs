/*
 * Alarm settings dialog for one collector: SetData fills the controls from a CollectorModel, the
 * value labels are edited through the base keypad, and Save writes the fields back into that same
 * model, stores it with CollectorData.ToEdit and closes. SetData must run before Save, since Save
 * uses the model SetData stored.
 */
using DmUI;
using Pond.Cut;
using PondDb;
using PondDb.Models;
using System;
using System.Windows.Forms;

namespace Pond.Widgets
{
    /// <summary>
    /// 报警设置：开关、上下限、间隔（分钟）
    /// </summary>
    public partial class CollectorNotice : CollectorForm
    {
        CollectorModel mData;

        /// <summary>
        /// Item index 0 is off and index 1 is on, matching the stored status.
        /// </summary>
        public CollectorNotice()
        {
            InitializeComponent();

            vStatus.Items.Add("关闭");
            vStatus.Items.Add("开启");
        }

        /// <summary>
        /// A kind with a display rule and no limits yet shows the rule's default limits.
        /// </summary>
        public void SetData(CollectorModel data)
        {
            mData = data;
            // Any status other than 1 shows as off.
            vStatus.SelectedIndex = mData.NoticeStatus == 1 ? 1 : 0;
            vHigh.Text = mData.NoticeHigh.ToString();
            vLow.Text = mData.NoticeLow.ToString();
            vGap.Text = mData.NoticeGap.ToString();
            // Only when both limits are 0 and the kind has an entry in CutDict.Cuts.
            if (mData.NoticeHigh == 0 && mData.NoticeLow == 0 && CutDict.Cuts.ContainsKey(mData.Kind))
            {
                CutDict.Cuts[mData.Kind].HighLow(vHigh, vLow);
            }
        }

        private void vHigh_Click(object sender, EventArgs e)
        {
            // Three decimal places, within -9999..9999.
            setKeyboard(vHigh, 3, -9999, 9999);
        }

        private void vLow_Click(object sender, EventArgs e)
        {
            setKeyboard(vLow, 3, -9999, 9999);
        }

        private void vGap_Click(object sender, EventArgs e)
        {
            // Whole minutes from 1 to 1440.
            setKeyboard(vGap, 0, 1, 1440);
        }

        private void vSave_Click(object sender, EventArgs e)
        {
            // The combo index is stored as the status, so 0 means off and 1 means on.
            mData.NoticeStatus = vStatus.SelectedIndex;
            mData.NoticeHigh = double.Parse(vHigh.Text);
            mData.NoticeLow = double.Parse(vLow.Text);
            mData.NoticeGap = int.Parse(vGap.Text);
            CollectorData.ToEdit(mData);
            Toast.Show("保存成功");
            Close();
        }
    }
}
