using DmUI;
using PondDb;
using PondDb.Models;
using System;
using System.Windows.Forms;

namespace Pond.Widgets
{
    /// <summary>
    /// 亚硝酸仪器配置：修正值（两次读数之间的最大变化，0 为不修正）
    /// </summary>
    public partial class CollectorSetting2 : Form
    {
        CollectorModel mData;

        private System.Drawing.Point mouseLocation;
        private bool isDragging;

        public Action Saved;

        public CollectorSetting2()
        {
            InitializeComponent();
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
            vFix.Text = mData.Fix.ToString();
        }

        private void vFix_Click(object sender, EventArgs e)
        {
            setKeyboard(vFix, 3, 0, 999);
        }

        private void vSave_Click(object sender, EventArgs e)
        {
            mData.Fix = double.Parse(vFix.Text);
            // A probe of an unsaved pond is stored with the pond.
            if (mData.PondId > 0)
            {
                CollectorData.ToEdit(mData);
            }
            Saved?.Invoke();
            Close();
        }
    }
}
