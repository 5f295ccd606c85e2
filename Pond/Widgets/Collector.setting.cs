/*
 * Edits a probe record's offset, linked switch, valve count and auto-switch flag. The constructor
 * fills the switch combo from the switch list. SetData must run before vSave_Click, which parses
 * the controls back into the same record. A record with a pond id above zero is written through
 * CollectorData.ToEdit; otherwise the form only raises Saved and closes.
 */
using DmUI;
using PondDb;
using PondDb.Models;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pond.Widgets
{
    /// <summary>
    /// 水位仪器配置：偏移、开关、阀门、自动开关
    /// </summary>
    public partial class CollectorSetting : CollectorForm
    {
        CollectorModel mData;

        /// <summary>
        /// Switches in combo order, each one combo slot after its list index.
        /// </summary>
        List<ComModel> mSwitchs;

        public Action Saved;

        public CollectorSetting()
        {
            InitializeComponent();

            // The blank first entry means no switch, so switch i sits at combo index i + 1.
            mSwitchs = ComData.GetList(ComData.KIND_SWITCH);
            vSwitch.Items.Add("");
            foreach (var a in mSwitchs)
            {
                vSwitch.Items.Add(a.No);
            }
            vAutoSwitch.Items.Add("关闭");
            vAutoSwitch.Items.Add("开启");
        }

        public void SetData(CollectorModel data)
        {
            mData = data;
            vOffset.Text = mData.Offset.ToString();
            // FindIndex gives -1 when no switch has the record's id, such as 0, so the blank entry
            // is selected; a match at list index 2 selects combo index 3.
            vSwitch.SelectedIndex = mSwitchs.FindIndex(s => s.Id == mData.SwitchId) + 1;
            vValveNum.Text = mData.ValveNum.ToString();
            // Any value other than 1 shows as the first entry.
            vAutoSwitch.SelectedIndex = mData.AutoSwitch == 1 ? 1 : 0;
        }

        private void vOffset_Click(object sender, EventArgs e)
        {
            setKeyboard(vOffset, 3, -10, 10);
        }

        private void vValveNum_Click(object sender, EventArgs e)
        {
            setKeyboard(vValveNum, 0, 1, 30);
        }

        private void vSave_Click(object sender, EventArgs e)
        {
            mData.Offset = double.Parse(vOffset.Text);
            // Reverses SetData's mapping: combo index 3 gives mSwitchs[2].Id, and the blank entry
            // gives 0.
            mData.SwitchId = vSwitch.SelectedIndex > 0 ? mSwitchs[vSwitch.SelectedIndex - 1].Id : 0;
            mData.ValveNum = int.Parse(vValveNum.Text);
            mData.AutoSwitch = vAutoSwitch.SelectedIndex;
            // A probe of an unsaved pond is stored with the pond.
            if (mData.PondId > 0)
            {
                CollectorData.ToEdit(mData);
            }
            // Saved runs even when nothing was written.
            Saved?.Invoke();
            Close();
        }
    }
}
