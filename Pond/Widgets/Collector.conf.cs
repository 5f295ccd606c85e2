/*
 * Edits a collector's sampling delay in a borderless dialog. SetData must run first: it keeps the
 * ComModel, reads its CollectorExt and shows the Delay. Clicking the value opens a NumKey pad that
 * writes the number into the label. Save parses that label, stores the extension as JSON in the
 * model's Ext, persists it and refreshes the gathering and status managers.
 */
using DmUI;
using DmUI.Controls;
using PondDb;
using PondDb.Models;
using System;
using System.Windows.Forms;

namespace Pond.Widgets
{
    public partial class CollectorConf : Form
    {
        /// <summary>
        /// Null until SetData runs; Save writes the edited extension in mExt back into this model.
        /// </summary>
        ComModel mData;

        CollectorExt mExt;

        private System.Drawing.Point mouseLocation;
        private bool isDragging;

        public Action Saved;

        public CollectorConf()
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
                // The press point is stored negated, so _MouseMove adds it to the cursor's screen
                // position to get the form's top-left. A press at (30, 10) with the cursor later
                // at (500, 300) puts the form at (470, 290).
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

        public void SetData(ComModel data)
        {
            mData = data;
            mExt = mData.GetCollector();

            vDelay.Text = mExt.Delay.ToString();
        }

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
            key.Dispose();
        }

        private void vClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vNum_Click(object sender, EventArgs e)
        {
            setKeyboard(vDelay, 0, 0, 9999);
        }

        private void vSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure here, such as non-numeric text or SetData never having run, goes to
                // the catch. The toast shows, the steps after the failing one are skipped and the
                // dialog stays open.
                mExt.Delay = int.Parse(vDelay.Text);
                mData.Ext = Newtonsoft.Json.JsonConvert.SerializeObject(mExt);

                ComData.ToEdit(mData);

                PondCore.GatherManager.UpdateComTask();
                PondCore.StatusManager.UploadCom();
                Close();
            }
            catch (Exception)
            {
                Toast.Show("保存失败");
            }
        }
    }
}
