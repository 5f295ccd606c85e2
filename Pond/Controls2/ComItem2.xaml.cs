/*
 * Shows one port record as a list entry: its number, port, kind and a live status read from the
 * DeviceManager dictionary that matches the record's kind. The buttons open edit, configuration,
 * delete and test dialogs. Every handler reads mData, so SetData must run before any click. Edit
 * and delete raise DataUpdated so the owner can reload its list.
 */
using Newtonsoft.Json;
using Pond.Widgets;
using Pond.Widgets2;
using PondDb;
using PondDb.Models;
using PondDevice;
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pond.Controls2
{
    /// <summary>
    /// ComItem2.xaml 的交互逻辑
    /// </summary>
    public partial class ComItem2 : UserControl
    {
        private PondDb.Models.ComModel mData;
        public Action DataUpdated;

        public ComItem2()
        {
            InitializeComponent();
        }

        public void SetData(ComModel data)
        {
            mData = data;
            // The settings button is visible only for the two kinds that
            // vSetting_MouseLeftButtonUp handles, so it never opens for a kind with no
            // configuration dialog.
            if (mData.Kind == ComData.KIND_CTRL || mData.Kind == ComData.KIND_COL)
            {
                vSetting.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                vSetting.Visibility = System.Windows.Visibility.Collapsed;
            }
            vNo.Text = string.Format("编号：{0}", mData.No);
            vCom.Text = string.Format("端口：{0}", mData.Com);
            vKind.Text = string.Format("类型：{0}", ViewHelper.GetComKind(mData.Kind));
            // The status source depends on the kind: collector kinds look in Collectors, control
            // kinds in Ponds and switch kinds in Tanks, each keyed by mData.Id. A null Error shows
            // the normal label, and a missing key shows the not-running label. For any other kind
            // vStatus is left untouched, so it keeps its previous text.
            if (mData.Kind == ComData.KIND_COL)
            {

                if (PondCore.DeviceManager.Collectors.ContainsKey(mData.Id))
                {
                    vStatus.Text = string.Format("状态：{0}", PondCore.DeviceManager.Collectors[mData.Id].Error ?? "正常"); //当前状态
                }
                else
                {
                    vStatus.Text = "状态：未运行";
                }
            }
            else if (mData.Kind == ComData.KIND_CTRL)
            {
                if (PondCore.DeviceManager.Ponds.ContainsKey(mData.Id))
                {
                    vStatus.Text = string.Format("状态：{0}", PondCore.DeviceManager.Ponds[mData.Id].Error ?? "正常"); //当前状态
                }
                else
                {
                    vStatus.Text = "状态：未运行";
                }
            }
            else if (mData.Kind == ComData.KIND_SWITCH)
            {
                if (PondCore.DeviceManager.Tanks.ContainsKey(mData.Id))
                {
                    vStatus.Text = string.Format("状态：{0}", PondCore.DeviceManager.Tanks[mData.Id].Error ?? "正常"); //当前状态
                }
                else
                {
                    vStatus.Text = "状态：未运行";
                }
            }
        }

        private void vEdit_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Widgets.ComSave w = new Widgets.ComSave();
            w.SetData(mData);
            // DataUpdated fires only when the edit dialog raises Saved, so closing the dialog
            // without saving leaves the owner's list as it was.
            w.Saved += new System.Action(() =>
            {
                DataUpdated?.Invoke();
            });
            w.ShowDialog();
        }

        private void vSetting_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (mData.Kind == ComData.KIND_CTRL) //鱼池
            {
                PondConf w = new PondConf();
                w.SetData(mData);
                w.ShowDialog();
            }
            else if (mData.Kind == ComData.KIND_COL) //环境监测仪
            {
                CollectorConf w = new CollectorConf();
                w.SetData(mData);
                w.ShowDialog();
            }
        }

        private void vDel_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // CanDel is checked before any confirmation is shown. When it refuses, a message
            // appears and no dialog opens.
            if (!PondDb.ComData.CanDel(mData.Id))
            {
                DmUI.Helps.Show("有关联配置，不能删除！");
                return;
            }
            DmUI.Choose w = new DmUI.Choose();
            w.SetMessage("确定删除？");
            w.OK += new Action(() =>
            {
                try
                {
                    // Switch-kind records need a separate delete call. Every other kind goes
                    // through the general delete.
                    if (mData.Kind == ComData.KIND_SWITCH)//开关量
                        PondDb.ComData.ToDeleteSwitch(mData.Id);
                    else
                        PondDb.ComData.ToDelete(mData.Id);

                    // The dialog closes and the owner is notified only after the delete returns
                    // without throwing. On an exception a toast is shown and the confirmation
                    // dialog stays open.
                    w.Close();
                    DataUpdated?.Invoke();
                }
                catch (Exception ex)
                {
                    DmUI.Toast.Show("删除失败");
                }
            });
            w.ShowDialog();
        }

        private void vTest_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Testing applies only to switch and collector kinds. For any other kind the click
            // does nothing.
            if (mData.Kind == ComData.KIND_SWITCH)
            {
                DeviceMainWp w = new DeviceMainWp();
                w.SetData(mData);
                w.ShowDialog();
            }
            else if (mData.Kind == ComData.KIND_COL)
            {
                DeviceCollectorWp w = new DeviceCollectorWp();
                w.SetData(mData);
                w.ShowDialog();
            }
        }
    }
}
