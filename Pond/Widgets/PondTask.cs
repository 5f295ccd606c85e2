/*
 * Window that lists and adds timed switch tasks for one pond. SetData must be called after
 * construction: it fills the switch and filter combos from the pond's tipped switches and builds
 * the task list. freshList rebuilds that list as TaskItem2 controls inside a WPF WrapPanel hosted
 * by vHost. The add button turns the hour, minute and second labels and the combo choices into a
 * TaskModel, then stores and logs it, refreshes TaskManager, uploads tasks and rebuilds the list.
 * Pressing and moving over the top bar drags the window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Pond.Widgets
{
    public partial class PondTask : Form
    {
        private PondDb.Models.PondModel mPond;
        /// <summary>
        /// Maps each switch number to its tip and is handed to every task item for display.
        /// </summary>
        private Dictionary<int, string> mDict = new Dictionary<int, string>();
        /// <summary>
        /// Switch numbers in the same order as vNum's items and as vFilter's items after its first
        /// entry, so a combo index maps to a number.
        /// </summary>
        private List<int> mNum = new List<int>();
        private System.Windows.Controls.ScrollViewer vScroll = new System.Windows.Controls.ScrollViewer() { VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto };
        private System.Windows.Controls.WrapPanel vContent = new System.Windows.Controls.WrapPanel();
        private System.Drawing.Point mouseLocation;
        private bool isDragging;
        public Action Saved;
        public PondTask()
        {
            InitializeComponent();

            // The WPF scroll viewer wraps the panel and becomes the hosted child, so task items
            // scroll vertically when they overflow.
            vScroll.Content = vContent;

            vHost.Child = vScroll;
        }
        private void _MouseDown(object sender, MouseEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                isDragging = false;
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // Negated press offset; adding it to the screen cursor in _MouseMove gives the
                // form's new top-left corner.
                mouseLocation = new Point(-e.X, -e.Y);
                isDragging = true;
            }
        }

        private void _MouseMove(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                Point mousePos = System.Windows.Forms.Control.MousePosition;
                mousePos.Offset(mouseLocation.X, mouseLocation.Y);
                Location = mousePos;
            }
        }

        private void _MouseUp(object sender, MouseEventArgs e)
        {
            if (isDragging)
            {
                isDragging = false;
            }
        }

        public void SetData(PondDb.Models.PondModel pond)
        {
            mPond = pond;

            vTitle.Text = string.Format("定时{0}", mPond.No);

            //设置开关信息
            vFilter.Items.Add("全部");
            foreach (var item in mPond.SwitchList)
            {
                // Switches without a tip are left out of every list, so they can be neither chosen
                // nor filtered.
                if (string.IsNullOrEmpty(item.Tip)) continue;

                // A repeated switch number makes Add throw, which ends SetData before the list is
                // built.
                mDict.Add(item.Num, item.Tip);
                mNum.Add(item.Num);
                vNum.Items.Add(item.Tip);
                vFilter.Items.Add(item.Tip);
            }
            vFilter.SelectedIndex = 0;
            if (mNum.Count > 0) vNum.SelectedIndex = 0;

            freshList();
        }

        private void freshList()
        {
            vContent.Children.Clear();

            // Index 0 is the all-switches entry and sends -1; otherwise index k picks mNum[k-1],
            // e.g. with numbers 3 and 5 listed, index 2 queries switch 5.
            int num = vFilter.SelectedIndex == 0 ? -1 : mNum[vFilter.SelectedIndex - 1];
            var list = PondDb.TaskData.GetList(mPond.Id, num);
            foreach (var item in list)
            {
                Controls2.TaskItem2 ctl = new Controls2.TaskItem2();
                ctl.SetData(item, mDict);
                // Deleting an item refreshes the scheduler and rebuilds this list, which drops the
                // deleted control.
                ctl.Deleted += (t) =>
                {
                    PondCore.TaskManager.Update();
                    freshList();
                };
                vContent.Children.Add(ctl);
            }
        }

        private void setKeyboard(Control control, int place, double min, double max)
        {
            DmUI.NumKey frm = new DmUI.NumKey();
            frm.SetNum(0);
            frm.SetPlace(place);
            frm.SetMin(min);
            frm.SetMax(max);
            frm.SetControl(control);
            frm.Ok += (s, value) =>
            {
                if (control == vHour || control == vMinute || control == vSecond)
                {
                    // Time fields keep two digits, e.g. 7 shows as 07, and int.Parse in vAdd_Click
                    // still reads them.
                    control.Text = value.ToString().PadLeft(2, '0');
                }
                else
                {
                    control.Text = value.ToString();
                }
                frm.Close();
            };
            frm.ShowDialog();
            frm.Dispose();
        }

        private void vAdd_Click(object sender, EventArgs e)
        {
            try
            {
                PondDb.Models.TaskModel task = new PondDb.Models.TaskModel();
                // Seconds since midnight: 01:30:15 gives 3600+1800+15 = 5415, and the keypad
                // limits keep the result between 0 and 86399.
                task.OptTime = (int.Parse(vHour.Text) * 3600) + (int.Parse(vMinute.Text) * 60) + int.Parse(vSecond.Text);
                task.PondId = mPond.Id;
                // The stored code is vOpt's index, so it follows the item order set in
                // PondTask_Load.
                task.Opt = vOpt.SelectedIndex;
                // With no tipped switch, SelectedIndex is -1, so the indexer throws, nothing is
                // stored and the catch says so.
                task.Num = mNum[vNum.SelectedIndex];

                PondDb.TaskData.ToAdd(task);
                PondDb.LogData.Add(PondDb.LogData.GROUP_USER, "增加定时", Newtonsoft.Json.JsonConvert.SerializeObject(task));

                PondCore.TaskManager.Update();

                PondCore.StatusManager.UploadTask();

                freshList();
            }
            catch (Exception ex)
            {
                DmUI.Toast.Show("增加失败");
            }
        }

        private void vHour_Click(object sender, EventArgs e)
        {
            var ctl = sender as Control;
            setKeyboard(ctl, 0, 0, 23);

        }

        private void vMinute_Click(object sender, EventArgs e)
        {
            var ctl = sender as Control;
            setKeyboard(ctl, 0, 0, 59);
        }

        private void vSecond_Click(object sender, EventArgs e)
        {
            var ctl = sender as Control;
            setKeyboard(ctl, 0, 0, 59);
        }

        private void vNum_Click(object sender, EventArgs e)
        {
            var ctl = sender as Control;
            setKeyboard(ctl, 0, 1, 30);
        }

        private void vClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PondTask_Load(object sender, EventArgs e)
        {
            vOpt.Items.Add("关闭");
            vOpt.Items.Add("打开");
            vOpt.SelectedIndex = 0;
        }

        private void vFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A failing query is shown as a toast instead of escaping the event handler.
                freshList();
            }
            catch (Exception ex)
            {
                DmUI.Toast.Show("查询失败");
            }
        }

    }
}
