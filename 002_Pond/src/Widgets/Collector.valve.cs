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
    public partial class CollectorValve : Form
    {
        CollectorModel mData;

        private System.Drawing.Point mouseLocation;
        private bool isDragging;

        public CollectorValve()
        {
            InitializeComponent();

            vAutoSwitch.Items.Add("关闭");
            vAutoSwitch.Items.Add("开启");
        }

        #region 拖动

        private void _MouseDown(object sender, MouseEventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                isDragging = false;
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                this.mouseLocation = new System.Drawing.Point(-e.X, -e.Y);
                this.isDragging = true;
            }
        }

        private void _MouseMove(object sender, MouseEventArgs e)
        {
            if (this.isDragging)
            {
                System.Drawing.Point currentScreenPos = Control.MousePosition;
                currentScreenPos.Offset(this.mouseLocation.X, this.mouseLocation.Y);
                this.Location = currentScreenPos;
            }
        }

        private void _MouseUp(object sender, MouseEventArgs e)
        {
            if (this.isDragging)
            {
                this.isDragging = false;
            }
        }

        #endregion

        void setKeyboard(Control control, int place, double min, double max)
        {
            NumKey key = new NumKey();
            key.SetNum(0);
            key.SetPlace(place);
            key.SetMin(min);
            key.SetMax(max);
            key.SetControl(control);
            key.Ok += (s, value) =>
            {
                control.Text = value.ToString();
                key.Close();
            };
            key.ShowDialog();
        }

        private void vClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public void SetData(CollectorModel data)
        {
            mData = data;
            vHigh.Text = mData.NoticeHigh.ToString();
            vLow.Text = mData.NoticeLow.ToString();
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
            mData.AutoSwitch = vAutoSwitch.SelectedIndex;
            CollectorData.ToEdit(mData);
            Toast.Show("保存成功");
            Close();
        }
    }
}
