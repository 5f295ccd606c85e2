/*
 * A WPF card that builds a set of valve switch buttons once from a pond model's switch list and
 * puts a task node after them. Every SetData call recolors each button from the live valve status
 * of the tank keyed by the model's SwitchId. Clicking a button toggles that valve on the same tank
 * and logs the action, after an auth check. SetData must run before any click, because the click
 * handler reads the stored model.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pond.Controls2
{
    /// <summary>
    /// SwitchCard2.xaml 的交互逻辑
    /// </summary>
    public partial class SwitchCard2 : UserControl
    {
        /// <summary>
        /// Guards the one-time build, so later SetData calls keep the buttons built from the first
        /// model's list.
        /// </summary>
        bool mIsInit = false;
        PondDb.Models.PondModel mData;
        TaskNode2 vTask = new TaskNode2();
        const int SIZE = 19;
        /// <summary>
        /// Caps the number of buttons built; entries with an empty Tip are skipped and do not count
        /// toward the cap.
        /// </summary>
        const int MAX_SIZE = 29;
        public SwitchCard2()
        {
            InitializeComponent();
        }
        public void SetData(PondDb.Models.PondModel data)
        {
            mData = data;

            this.vTitle.Text = $"开关{data.No}";
            vTask.SetData(data);
            if (!mIsInit)
            {
                vContent.Children.Clear();
                int num = 0;
                foreach (var item in data.SwitchList)
                {
                    if (num >= MAX_SIZE)
                    {
                        break;
                    }
                    if (string.IsNullOrEmpty(item.Tip))
                    {
                        continue;
                    }
                    SwitchItem2 si = new SwitchItem2();
                    si.Num = item.Num;
                    si.Title = string.IsNullOrEmpty(item.Tip) ? item.Num + "号" : item.Tip;
                    si.ToClick += Si_ToClick;
                    vContent.Children.Add(si);
                    num++;
                }
                // With more than 19 buttons (for example 20), every button and the task node
                // switch to their SetMore layout.
                if (vContent.Children.Count > SIZE)
                {
                    vTask.SetMore();
                    foreach (var item in vContent.Children)
                    {
                        ((SwitchItem2)item).SetMore();
                    }
                }
                // The task node is added last, which is why the status loop below stops at Count -
                // 1.
                vContent.Children.Add(vTask);

                mIsInit = true;
            }
            //显示
            if (this.mData.SwitchId > 0 && PondCore.DeviceManager.Tanks.ContainsKey(this.mData.SwitchId))
            {
                for (int x = 0; x < vContent.Children.Count - 1; x++)
                {
                    SwitchItem2 child = vContent.Children[x] as SwitchItem2;
                    if (PondCore.DeviceManager.Tanks[this.mData.SwitchId].GetValveStatus((ushort)(child.Num)) == PondDevice.ValveCmd.ValveParam.SLAVE_VALVE_OPEN)
                    {
                        child.ChangeBg("pack://application:,,,/Resources/swo.png");
                    }
                    else
                    {
                        child.ChangeBg("pack://application:,,,/Resources/swc.png");
                    }
                }
            }
        }
        /// <summary>
        /// Sends the opposite of the valve's current status, so each click flips the valve.
        /// </summary>
        private void Si_ToClick(int num)
        {
            try
            {
                if (!PondCore.AuthManager.IsAuth())
                {
                    DmUI.Toast.Show("未认证");
                    return;
                }
                if (this.mData.SwitchId > 0 && PondCore.DeviceManager.Tanks.ContainsKey(this.mData.SwitchId))
                {
                    if (PondCore.DeviceManager.Tanks[this.mData.SwitchId].GetValveStatus((ushort)(num)) == PondDevice.ValveCmd.ValveParam.SLAVE_VALVE_OPEN)
                    {
                        PondCore.DeviceManager.Tanks[this.mData.SwitchId].CloseValve((ushort)(num));
                        PondDb.LogData.Add(PondDb.LogData.GROUP_USER, "关闭:" + num, null);
                    }
                    else
                    {
                        PondCore.DeviceManager.Tanks[this.mData.SwitchId].OpenValve((ushort)(num));
                        PondDb.LogData.Add(PondDb.LogData.GROUP_USER, "打开:" + num, null);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception from the tank lookup, the valve command or logging shows a failure
                // toast instead of propagating.
                DmUI.Toast.Show("操作失败");
            }
        }
    }
}
