/*
 * Lets an operator read and reassign the bus addresses of the sensors on one collector. Each
 * sensor kind has an old-address and a new-address text block. Tapping either block opens a
 * numeric keypad through setKeyboard, which writes the chosen whole number, from 1 to 255, back
 * into that block. The query buttons exist for two kinds; each asks the collector selected by
 * mData.Id for its current address and shows it in the old-address block. Each set button parses
 * both blocks, passes them to the matching collector call and reports the result in a toast.
 */
using DmUI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PondCore;
using System.Windows.Forms;
using PondDb.Models;

namespace Pond.Widgets2
{
    /// <summary>
    /// DeviceCollectorWp.xaml 的交互逻辑
    /// </summary>
    public partial class DeviceCollectorWp : Window
    {
        /// <summary>
        /// Collector record given by SetData; its Id selects the entry in DeviceManager.Collectors
        /// that every query and set handler talks to. It stays null until SetData is called, and
        /// until then mData.Id throws inside each handler's try.
        /// </summary>
        private ComModel mData;

        //构造函数
        public DeviceCollectorWp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置初始化数据
        /// </summary>
        /// <param name="data">编辑数据</param>
        public void SetData(ComModel data)
        {
            // Only the reference is kept and nothing is read from it yet, so calling this any time
            // before the first button press is enough.
            mData = data;
        }

        /// <summary>
        /// 窗口关闭
        /// </summary>
        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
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
            // A new keypad is built for each tap, so no limits or pending Ok handler carry over
            // from an earlier field.
            NumKey numKey = new NumKey();

            // The keypad is seeded with 0 rather than with the field's current text.
            numKey.SetNum(0);
            numKey.SetPlace(place);
            // place, min and max are handed to the keypad as its decimal places and range. Every
            // caller in this window passes 0 places with 1 and 255, so each value fits in one byte
            // and 0 is excluded.
            numKey.SetMin(min);
            numKey.SetMax(max);
            numKey.SetControl(new System.Windows.Forms.Control());
            // The handler casts control to TextBlock before writing the value's text, so every
            // field tapped here must be a TextBlock. The keypad is closed from inside its own Ok
            // event.
            numKey.Ok += (s, value) =>
            {
                (control as TextBlock).Text = value.ToString();
                numKey.Close();
            };
            // ShowDialog blocks until the keypad closes, so the field is already updated when
            // setKeyboard returns. Only the Ok path writes to it; closing the keypad any other way
            // leaves the field unchanged.
            numKey.ShowDialog();
        }

        //原地址查询
        private void vAddrYH2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // sender is the tapped text block itself, which lets one keypad routine serve every
            // address field.
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        //设置新地址
        private void vNewAddrYH2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        //查询测试
        private void vQueryYH2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The collector is fetched by mData.Id on each press. A missing entry or an unset
                // mData throws here, and the empty catch swallows it with no toast and no change
                // on screen.
                int addr = DeviceManager.Collectors[mData.Id].GetAddrYH2();

                //地址大于 0 正确
                if (addr > 0)
                {
                    // A successful read overwrites the old-address block, so a following set uses
                    // the queried value as the current address.
                    vAddrYH2.Text = addr.ToString();
                }

                else
                {
                    Toast.Show("获取失败");
                }
            }
            catch (Exception)
            {
            }
        }

        //设置地址
        private void vSetAddrYH2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both address fields start empty. Until each one is filled from the keypad,
                // Int32.Parse throws and the catch ends the click with a failure message.
                if (DeviceManager.Collectors[mData.Id].SetAddrYH2(Int32.Parse(vAddrYH2.Text), Int32.Parse(vNewAddrYH2.Text)))
                {
                    Toast.Show("设置成功");
                }
                else
                {
                    Toast.Show("设置失败");
                }
            }
            catch (Exception)
            {
                // Parse failures and exceptions from the collector call both land here, so this
                // toast cannot tell them apart.
                Toast.Show("设置失败");
            }
        }

        /// <summary>
        /// The LL, NH2, NH3, O23, WL, PH2 and RC pairs below repeat the YH2 pattern, each with its
        /// own old and new fields and its own collector call.
        /// </summary>
        private void vAddrLL_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vNewAddrLL_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vSetAddrLL_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Arguments go current address first, then new address, as in the YH2 handler.
                // Unlike that handler, the catch here is empty, so an unfilled field or a throwing
                // collector call ends the click with no toast.
                if (DeviceManager.Collectors[mData.Id].SetAddrLL(Int32.Parse(vAddrLL.Text), Int32.Parse(vNewAddrLL.Text)))
                {
                    Toast.Show("设置成功");
                }
                else
                {
                    Toast.Show("设置失败");
                }
            }
            catch (Exception)
            {
            }
        }

        private void vSetAddrNH2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (DeviceManager.Collectors[mData.Id].SetAddrNH2(Int32.Parse(vAddrNH2.Text), Int32.Parse(vNewAddrNH2.Text)))
                {
                    Toast.Show("设置成功");
                }
                else
                {
                    Toast.Show("设置失败");
                }
            }
            catch (Exception)
            {
            }
        }

        private void vNewAddrNH2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vAddrNH2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vNewAddrYH3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vAddrYH3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vSetAddrYH3_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // With either field still empty, Int32.Parse throws before SetAddrYH3 is reached.
                if (DeviceManager.Collectors[mData.Id].SetAddrYH3(Int32.Parse(vAddrYH3.Text), Int32.Parse(vNewAddrYH3.Text)))
                {
                    Toast.Show("设置成功");
                }
                else
                {
                    Toast.Show("设置失败");
                }
            }
            catch (Exception)
            {
            }
        }

        private void vAddrNH3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vNewAddrNH3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vSetAddrNH3_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (DeviceManager.Collectors[mData.Id].SetAddrNH3(Int32.Parse(vAddrNH3.Text), Int32.Parse(vNewAddrNH3.Text)))
                {
                    Toast.Show("设置成功");
                }
                else
                {
                    Toast.Show("设置失败");
                }
            }
            catch (Exception)
            {
            }
        }

        private void vAddrO23_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vQueryO23_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // As with the YH2 query, only a positive result is shown; 0 or a negative value
                // gives a failure toast, and exceptions give none.
                int addr = DeviceManager.Collectors[mData.Id].GetAddrO23();

                //地址大于 0 正确
                if (addr > 0)
                {
                    vAddrO23.Text = addr.ToString();
                }

                else
                {
                    Toast.Show("获取失败");
                }
            }
            catch (Exception)
            {
            }
        }

        private void vNewAddrO23_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vSetAddrO23_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Running the query first fills vAddrO23, so only the new address has to be typed
                // before setting.
                if (DeviceManager.Collectors[mData.Id].SetAddrO23(Int32.Parse(vAddrO23.Text), Int32.Parse(vNewAddrO23.Text)))
                {
                    Toast.Show("设置成功");
                }
                else
                {
                    Toast.Show("设置失败");
                }
            }
            catch (Exception)
            {
            }
        }

        private void vAddrWL_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vNewAddrWL_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vSetAddrWL_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (DeviceManager.Collectors[mData.Id].SetAddrWL(Int32.Parse(vAddrWL.Text), Int32.Parse(vNewAddrWL.Text)))
                {
                    Toast.Show("设置成功");
                }
                else
                {
                    Toast.Show("设置失败");
                }
            }
            catch (Exception)
            {
            }
        }

        private void vAddrPH2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vNewAddrPH2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vSetAddrPH2_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (DeviceManager.Collectors[mData.Id].SetAddrPH2(Int32.Parse(vAddrPH2.Text), Int32.Parse(vNewAddrPH2.Text)))
                {
                    Toast.Show("设置成功");
                }
                else
                {
                    Toast.Show("设置失败");
                }
            }
            catch (Exception)
            {
            }
        }

        private void vAddrRC_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vNewAddrRC_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            setKeyboard(sender as UIElement, 0, 1, 255);
        }

        private void vSetAddrRC_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The toast reflects only the returned bool. The fields keep their values either
                // way, so the same pair can be sent again.
                if (DeviceManager.Collectors[mData.Id].SetAddrRC(Int32.Parse(vAddrRC.Text), Int32.Parse(vNewAddrRC.Text)))
                {
                    Toast.Show("设置成功");
                }
                else
                {
                    Toast.Show("设置失败");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
