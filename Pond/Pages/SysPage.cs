/*
 * A WinForms user control that fills in the core version, sets up the network card on load, opens
 * an external page on the update tile, and asks for confirmation before stopping the core service
 * and closing the WPF application. The panel, picture and label of each tile are all wired to the
 * same click handler.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DmUI;
using PondCore;

namespace Pond.Pages
{
    public partial class SysPage : UserControl
    {
        public SysPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it writes to vVersion, which only exists once
            // the designer code has built it.
            initView();
        }



        protected override  CreateParams CreateParams
        {
            get{//禁用窗体闪烁
                CreateParams parms = base.CreateParams;
                parms.ExStyle |= 0x02000000;   // Turn on WS_EX_COMPOSITED
                return parms;
            }
        }

        public  void initView()
        {
            vVersion.Text = string.Format("版本：{0}",CoreManager.VERSION);
        }

 
        #region 页面事件处理
        private void vExit_Click(object sender, EventArgs e)
        {
            Choose form = new Choose();
            form.SetMessage("关闭系统？");
            // This handler runs only if the user confirms the dialog.
            form.OK += delegate ()
            {
                try
                {
                    // The service is stopped before the WPF application shuts down; if Stop throws,
                    // the app stays open and a toast says so.
                    CoreManager.Stop();
                    System.Windows.Application.Current.Shutdown();
                }
                catch (Exception )
                {
                    Toast.Show("关闭失败");
                }
            };
            form.ShowDialog();
        }

        private void vUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // If the launch throws, the empty catch ignores it and the user gets no message.
                Process.Start("explorer.exe","https://device.vendor.example/pond");
            }
            catch (Exception )
            {
            }
        }
        #endregion

        private void SysPage_Load(object sender, EventArgs e)
        {
            vNet.InitView();
        }
    }
}
