/*
 * Base for the instrument dialogs: it lets the borderless window be dragged by its title bar,
 * opens a numeric keypad for a value label, and closes the dialog. Subclasses wire the three mouse
 * handlers to their top panel, which sits at the form's origin, so a click offset on that panel
 * equals an offset on the form.
 */
using DmUI;
using System;
using System.Windows.Forms;

namespace Pond.Widgets
{
    /// <summary>
    /// 仪器对话框的共用部分：标题栏拖动、数字键盘、关闭
    /// </summary>
    public class CollectorForm : Form
    {
        /// <summary>
        /// Negated cursor offset within the title bar at press time, added to the screen cursor
        /// position while dragging.
        /// </summary>
        private System.Drawing.Point mouseLocation;
        private bool isDragging;

        #region 拖动

        protected void _MouseDown(object sender, MouseEventArgs e)
        {
            // A maximized window is not dragged.
            if (this.WindowState == FormWindowState.Maximized)
            {
                isDragging = false;
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                // Pressing at (30, 10) stores (-30, -10); a later cursor at screen (500, 300)
                // moves the form to (470, 290).
                this.mouseLocation = new System.Drawing.Point(-e.X, -e.Y);
                this.isDragging = true;
            }
        }

        protected void _MouseMove(object sender, MouseEventArgs e)
        {
            if (this.isDragging)
            {
                System.Drawing.Point currentScreenPos = Control.MousePosition;
                currentScreenPos.Offset(this.mouseLocation.X, this.mouseLocation.Y);
                this.Location = currentScreenPos;
            }
        }

        protected void _MouseUp(object sender, MouseEventArgs e)
        {
            if (this.isDragging)
            {
                this.isDragging = false;
            }
        }

        #endregion

        /// <summary>
        /// Shows NumKey modally, starting at 0 and limited to min..max with the given decimal
        /// places; on Ok the value's text replaces the control's text and the keypad closes.
        /// </summary>
        protected void setKeyboard(Control control, int place, double min, double max)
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

        protected void vClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
