/*
 * Edits a probe record's upper and lower limits and its auto-switch flag. SetData copies them into
 * two labels and a combo, and must be called before saving. vSave_Click parses them back and
 * writes through CollectorData.ToEdit whatever the pond id. It then shows a toast and closes, with
 * no callback to the owner.
 */
using DmUI;
using PondDb;
using PondDb.Models;
using System;
using System.Windows.Forms;

namespace Pond.Widgets
{
    /// <summary>
    /// 水位阀门控制：高于上限关阀，低于下限开阀
    /// </summary>
    public partial class CollectorValve : CollectorForm
    {
        CollectorModel mData;

        public CollectorValve()
        {
            InitializeComponent();

            vAutoSwitch.Items.Add("关闭");
            vAutoSwitch.Items.Add("开启");
        }

        public void SetData(CollectorModel data)
        {
            mData = data;
            vHigh.Text = mData.NoticeHigh.ToString();
            vLow.Text = mData.NoticeLow.ToString();
            // Any value other than 1 shows as the first entry.
            vAutoSwitch.SelectedIndex = mData.AutoSwitch == 1 ? 1 : 0;
        }

        private void vHigh_Click(object sender, EventArgs e)
        {
            setKeyboard(vHigh, 3, 0, 99);
        }

        private void vLow_Click(object sender, EventArgs e)
        {
            setKeyboard(vLow, 3, 0, 99);
        }

        private void vSave_Click(object sender, EventArgs e)
        {
            mData.NoticeHigh = double.Parse(vHigh.Text);
            mData.NoticeLow = double.Parse(vLow.Text);
            // The combo index is stored as the flag, so only 0 or 1.
            mData.AutoSwitch = vAutoSwitch.SelectedIndex;
            CollectorData.ToEdit(mData);
            Toast.Show("保存成功");
            Close();
        }
    }
}
