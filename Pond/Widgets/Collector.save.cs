using DmUI;
using Newtonsoft.Json;
using PondCore;
using PondDb;
using PondDb.Models;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pond.Widgets
{
    /// <summary>
    /// 仪器新增和编辑：类型、串口、地址
    /// </summary>
    public partial class CollectorSave : CollectorForm
    {
        CollectorModel mData;

        List<ComModel> mComs;

        public Action Saved;

        public CollectorSave()
        {
            InitializeComponent();

            // The kind numbers run from 0 without gaps, so a kind is its combo index.
            for (int i = 0; i < KindManager.Kinds.Count; i++)
            {
                vKind.Items.Add(StatusManager.GetCollectorKind(i, true));
            }
            mComs = ComData.GetList(ComData.KIND_COL);
            foreach (var a in mComs)
            {
                vCom.Items.Add(a.No);
            }
        }

        public void SetData(CollectorModel data)
        {
            mData = data;
            vTitle.Text = mData.Id > 0 ? "编辑仪器" : "新增仪器";
            vKind.SelectedIndex = mData.Kind;
            vCom.SelectedIndex = mComs.FindIndex(c => c.Id == mData.ComId);
            vAddr.Text = mData.Addr.ToString();
        }

        private void vAddr_Click(object sender, EventArgs e)
        {
            setKeyboard(vAddr, 0, 1, 255);
        }

        /// <summary>
        /// A probe of a stored pond is stored now; a probe of an unsaved pond only keeps its
        /// values, and PondPage stores it with the pond.
        /// </summary>
        private void vSave_Click(object sender, EventArgs e)
        {
            int addr = int.Parse(vAddr.Text);
            if (vCom.SelectedIndex < 0)
            {
                Toast.Show("请选择串口");
                return;
            }
            if (addr == 0)
            {
                Toast.Show("请选择地址");
                return;
            }
            mData.Kind = vKind.SelectedIndex;
            mData.ComId = mComs[vCom.SelectedIndex].Id;
            mData.Addr = addr;
            if (mData.PondId > 0)
            {
                if (mData.Id > 0)
                {
                    CollectorData.ToEdit(mData);
                }
                else
                {
                    CollectorData.ToAdd(mData);
                }
                LogData.Add(LogData.GROUP_USER, "保存仪器", JsonConvert.SerializeObject(mData));
            }
            Saved?.Invoke();
            Close();
        }
    }
}
