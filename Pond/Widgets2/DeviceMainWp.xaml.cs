/*
 * Gives an operator manual control of one tank's valves, with a running log of that tank's
 * messages. SetData supplies the record whose Id selects the tank in DeviceManager.Tanks.
 * Window_Loaded then subscribes to that tank's Log event and sets IsDebug, and Window_Unloaded
 * undoes both, so SetData must run before the window loads or no log is attached. The valve number
 * and valve count come from the same keypad routine used for the collector window, limited here to
 * whole numbers from 1 to 999. The buttons parse these values to open, close or query one valve, a
 * numbered run of valves, or all valves.
 */
using DmUI;
using System;
using System.Windows;
using PondCore;
using System.Windows.Forms;
using PondDb.Models;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Media;
using PondDevice;
using System.Windows.Documents;

namespace Pond.Widgets2
{
    /// <summary>
    /// DeviceMainWp.xaml 的交互逻辑
    /// </summary>
    public partial class DeviceMainWp : Window
    {
        /// <summary>
        /// Null until SetData runs. The Loaded and Unloaded handlers check for null; the button
        /// handlers rely on their catch blocks instead.
        /// </summary>
        private ComModel mData;

        //构造函数
        public DeviceMainWp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置初始化数据
        /// </summary>
        /// <param name="data">编辑数据</param>
        public void SetData(ComModel data)
        {
            mData = data;
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        private void vBack_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 打开虚拟键盘
        /// </summary>
        /// <param name="control">要设置的控件</param>
        /// <param name="place">小数位数</param>
        /// <param name="min">最小值</param>
        /// <param name="max">最大值</param>
        private void setKeyboard(UIElement control, int place, double min, double max)
        {
            NumKey numKey = new NumKey();

            numKey.SetNum(0);
            numKey.SetPlace(place);
            numKey.SetMin(min);
            numKey.SetMax(max);
            numKey.SetControl(new System.Windows.Forms.Control());
            numKey.Ok += (s, value) =>
            {
                (control as TextBlock).Text = value.ToString();
                numKey.Close();
            };
            // Modal, so the vNum or vTotal text is set before the click handler returns.
            numKey.ShowDialog();
        }

        /// <summary>
        /// 设置ID号
        /// </summary>
        private void vNum_Click(object sender, RoutedEventArgs e)
        {
            // Both fields take 1 to 999; the value is later parsed as UInt16, which holds that
            // range.
            setKeyboard(vNum, 0, 1, 999);
        }

        /// <summary>
        /// 设置总量
        /// </summary>
        private void vTotal_Click(object sender, RoutedEventArgs e)
        {
            setKeyboard(vTotal, 0, 1, 999);
        }

        /// <summary>
        /// 打开阀门
        /// </summary>
        private void vOpen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // An empty vNum makes UInt16.Parse throw, and no command is sent; the catch says so.
                DeviceManager.Tanks[mData.Id].OpenValve(UInt16.Parse(vNum.Text));
            }
            catch (Exception)
            {
                Toast.Show("打开失败");
            }
        }

        private void DeviceMain_Log(string log)
        {
            try
            {
                // Each line is the local time down to milliseconds, a '|' and the message. Any
                // failure while appending is dropped, so a log call never ends in an exception
                // here.
                vLog.AppendText(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "|" + log + "\n");
            }
            catch (Exception)
            {
            }
        }

        private void vClearLog_Click(object sender, RoutedEventArgs e)
        {
            // Replacing the whole document clears every entry at once; later log lines append to
            // the new document.
            vLog.Document = new FlowDocument();
        }

        private void vClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Mirrors vOpen but with an empty catch, so an unparsable vNum ends the click with
                // no message.
                DeviceManager.Tanks[mData.Id].CloseValve(UInt16.Parse(vNum.Text));
            }
            catch (Exception)
            {
            }
        }

        private void vOrderOpen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Valves are numbered from 1, so the loop sends i + 1; with total 3 it opens 1, 2
                // and 3 in order. The first call that returns false stops the run, so if valve 2
                // fails, valve 3 is never sent.
                UInt16 total = UInt16.Parse(vTotal.Text);

                for (ushort i = 0; i < total; i++)
                {
                    bool ret = DeviceManager.Tanks[mData.Id].OpenValve((UInt16)(i + 1));
                    if (!ret)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void vOrderClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                UInt16 total = UInt16.Parse(vTotal.Text);

                for (ushort i = 0; i < total; i++)
                {
                    // Closes valves 1 to total the same way, also stopping at the first false
                    // result.
                    bool ret = DeviceManager.Tanks[mData.Id].CloseValve((UInt16)(i + 1));
                    if (!ret)
                    {                        
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void vAllOpen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Tank.ALL_VALVE is sent in place of a single valve number. The all-close handler
                // passes the same value, so keep the two in step.
                DeviceManager.Tanks[mData.Id].OpenValve(Tank.ALL_VALVE);
            }
            catch (Exception)
            {
            }
        }

        private void vAllClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                DeviceManager.Tanks[mData.Id].CloseValve(Tank.ALL_VALVE);
            }
            catch (Exception)
            {
            }
        }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (mData != null)
            {
                // Pairs with the unsubscribe in Window_Unloaded. Without that pairing the tank
                // would keep a reference to this window and keep calling DeviceMain_Log after the
                // window is gone.
                DeviceManager.Tanks[mData.Id].Log += DeviceMain_Log;

                DeviceManager.Tanks[mData.Id].IsDebug = true;
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (mData != null)
                {
                    DeviceManager.Tanks[mData.Id].Log -= DeviceMain_Log;

                    DeviceManager.Tanks[mData.Id].IsDebug = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private void vLog_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps the newest log line in view after every append.
            vLog.ScrollToEnd();
        }

        private void vQuery_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Green means QueryValve returned true and gray means false. A parse or lookup
                // failure leaves the colour as it was.
                if (DeviceManager.Tanks[mData.Id].QueryValve(UInt16.Parse(vNum.Text)))
                {
                    vQuery.Background = Brushes.Green;
                }

                else
                {
                    vQuery.Background = Brushes.Gray;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
