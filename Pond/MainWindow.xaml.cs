/*
 * Runs the full-screen main window: it fills the primary screen, swaps a home or settings page
 * into the content panel, and uses a 200 ms timer to refresh a clock and an authorisation warning.
 * Both click handlers lead to changePage. changePage picks the page from vHome's checked state,
 * not from mPage. Clicking the clock sends Win+D, and closing the window stops the timer and the
 * core.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;

namespace Pond
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 快捷键转换
        /// </summary>
        /// <param name="bVk"></param>
        /// <param name="bScan"></param>
        /// <param name="dwFlags"></param>
        /// <param name="dwExtraInfo"></param>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern void keybd_event(System.Windows.Forms.Keys bVk, byte bScan, uint dwFlags, uint dwExtraInfo);
        /// <summary>
        /// 时钟
        /// </summary>
        private DispatcherTimer mTimer;
        /// <summary>
        /// 页面序号
        /// </summary>
        private int mPage = 0;


        /// <summary>
        /// 构造函数
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // The restored-state bounds match the primary screen, so the window still covers that
            // screen if it is un-maximized.
            this.Left = 0;
            this.Top = 0;
            this.Width = SystemParameters.PrimaryScreenWidth;
            this.Height = SystemParameters.PrimaryScreenHeight;

            this.WindowState = WindowState.Maximized;
        }

        /// <summary>
        /// 设置页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vSetting_Click(object sender, RoutedEventArgs e)
        {
            // isOk records whether access was granted, either at once or by the dialog's Ok
            // callback, and is read after ShowDialog returns.
            bool isOk = false;

            // An empty or missing stored setting password means no password is required, so the
            // settings page opens directly.
            if (string.IsNullOrEmpty(PondDb.ConfigData.GetOne(PondDb.ConfigData.SETTING_PWD)))
            {
                isOk = true;
                mPage = 1;

                changePage();
            }
            else
            {
                // ShowDialog blocks until the dialog closes; the Ok handler switches pages and
                // closes it, so closing it any other way leaves isOk false.
                Pond.Widgets.Pwd pop = new Pond.Widgets.Pwd();

                pop.Ok += () =>
                {
                    isOk = true;
                    mPage = 1;

                    changePage();

                    pop.Close();
                };

                pop.ShowDialog();
            }

            // On refusal while home is current (mPage 0), vHome is re-checked so the selection
            // matches the page shown; if mPage is already 1 from an earlier unlock, the selection
            // is left as is.
            if (!isOk && mPage==0)
            {
                vHome.IsChecked = true;
            }
        }

        /// <summary>
        /// 首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vHome_Click(object sender, RoutedEventArgs e)
        {
            // Resetting mPage lets a later refused settings attempt re-check vHome.
            mPage = 0;
            changePage();
        }

        /// <summary>
        /// 页面切换
        /// </summary>
        private void changePage()
        {
            // Each call removes the current page and adds a new instance, so a page's state is not
            // kept across switches.
            if (vHome.IsChecked.GetValueOrDefault())
            {
                vContent.Children.Clear();
                vContent.Children.Add(new Pond.Pages2.HomePage2());
            }
            else
            {
                vContent.Children.Clear();
                vContent.Children.Add(new Pond.Pages2.SettingPage2());
            }

        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // 时钟
            mTimer = new DispatcherTimer();
            // A 200 ms interval means the clock and auth label trail real changes by at most about
            // that long.
            mTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);
            mTimer.Tick += MTimer_Tick;
            mTimer.Start();


            // 版本号
            this.vVersion.Text = PondCore.CoreManager.VERSION;

            changePage();
        }

        /// <summary>
        /// 时间定时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MTimer_Tick(object sender, EventArgs e)
        {
            // Any exception in a tick is swallowed, so the timer keeps running and the next tick
            // tries again.
            try
            {
                this.vTime.Text = DateTime.Now.ToString("HH:mm:ss");

                // Only the first failing check is shown, in the order no account, mismatch,
                // disabled, expired; when all pass the label is Hidden, which keeps its layout
                // space.
                if (!PondCore.AuthManager.HasAccount)
                {
                    this.vAuth.Content = "无认证账号";
                    this.vAuth.Visibility = Visibility.Visible;
                }
                else if (!PondCore.AuthManager.IsMatch)
                {
                    this.vAuth.Content = "账号不匹配";
                    this.vAuth.Visibility = Visibility.Visible;
                }
                else if (!PondCore.AuthManager.IsUse)
                {
                    this.vAuth.Content = "账号已停用";
                    this.vAuth.Visibility = Visibility.Visible;
                }
                else if (!PondCore.AuthManager.IsDate)
                {
                    this.vAuth.Content = "认证已过期";
                    this.vAuth.Visibility = Visibility.Visible;
                }
                else
                {
                    this.vAuth.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// 时钟点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vTime_Click(object sender, EventArgs e)
        {
            // LWin goes down before D and both are released after (flag 2 is KEYEVENTF_KEYUP),
            // forming the Win+D show-desktop shortcut.
            keybd_event(System.Windows.Forms.Keys.LWin, 0, 0, 0);

            //键 D 按下
            keybd_event(System.Windows.Forms.Keys.D, 0, 0, 0);

            //键 LWin 释放
            keybd_event(System.Windows.Forms.Keys.LWin, 0, 2, 0);

            //键 D 释放
            keybd_event(System.Windows.Forms.Keys.D, 0, 2, 0);
        }

        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Shuts down the core along with this window's own timer.
            mTimer.Stop();
            PondCore.CoreManager.Stop();
        }
    }
}
