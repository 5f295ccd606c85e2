/*
 * Borderless dialog that changes the address of one pond device. Tapping either blue label opens a
 * numeric keypad that writes the typed value back into that label. The save button parses both
 * labels as bytes and sends a SetAddr command to the device that DeviceManager.Ponds holds under
 * the Id of the model passed to SetData. Pressing and moving over the top bar drags the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pond.Widgets
{
    public partial class PondConf : Form
    {
        private PondDb.Models.ComModel mData;
        private System.Drawing.Point mouseLocation;
        private bool isDragging;
        public Action Saved;
        public PondConf()
        {
            InitializeComponent();
        }
        private void _MouseDown(object sender, MouseEventArgs e)
        {
            // A maximized window stays put, so no drag starts.
            if (WindowState == FormWindowState.Maximized)
            {
                isDragging = false;
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                // Stores the negated press offset inside the bar; e.g. a press at (30,10), with
                // the cursor later at screen (500,300), moves the form to (470,290).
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

        public void SetData(PondDb.Models.ComModel data)
        {
            mData = data;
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
                control.Text = value.ToString();
                frm.Close();
            };
            // ShowDialog blocks until the Ok handler closes the keypad, and only then is the
            // keypad disposed.
            frm.ShowDialog();
            frm.Dispose();
        }

        private void vClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void vNo_Click(object sender, EventArgs e)
        {
            // The current address may be 0 to 254 and the new one 1 to 254, so keypad input always
            // fits the byte parses in vSave_Click.
            setKeyboard(vAddr, 0, 0, 254);
        }

        private void vSave_Click(object sender, EventArgs e)
        {
            try
            {
                // SetData must run first. Only STATE_NORMAL counts as success. A parse error or an
                // unknown Id lands in the catch, which shows the failure too.
                if (PondCore.DeviceManager.Ponds[mData.Id].SetAddr(byte.Parse(vAddr.Text), new PondDevice.PondCmd.Addr() { Num = byte.Parse(vNewAddr.Text) }).State == PondDevice.PondV1.STATE_NORMAL)
                {
                    DmUI.Toast.Show("配置成功");
                }
                else
                {
                    DmUI.Toast.Show("配置失败");
                }
            }
            catch (Exception ex)
            {
                DmUI.Toast.Show("配置失败");
            }
        }

        private void vNewAddr_Click(object sender, EventArgs e)
        {
            setKeyboard(vNewAddr, 0, 1, 254);
        }
    }
}
