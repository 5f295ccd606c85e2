/*
 * Asks for a password and raises Ok when it matches the stored password setting. That setting is
 * read when the form loads, and the user types through a NumKey in text mode. vOk_Click compares
 * the input with the stored value but never closes the form itself, and a mismatch leaves the
 * dialog open without any message.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PondDb;
using DmUI;

namespace Pond.Widgets
{
	/// <summary>
	/// 输入密码
	/// </summary>
	public partial class Pwd : Form
	{
		private string mInput;
		private string mPwd;

		/// <summary>
		/// 构造，初始化页面
		/// </summary>
		public Pwd()
		{
			InitializeComponent();
		}

		private Point mouseLocation;
		private bool isDragging;
		private void _MouseDown(object sender, MouseEventArgs e)
		{
			if (this.WindowState == FormWindowState.Maximized)
			{
				isDragging = false;
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
				// Stores the negated press point within the top bar so that MousePosition plus
				// this offset keeps that point under the cursor. For example, a press at (30,10)
				// with the cursor at screen (500,300) places the form at (470,290).
				mouseLocation = new Point(-e.X, -e.Y);
				isDragging = true;
			}
		}

		private void _MouseMove(object sender, MouseEventArgs e)
		{
			if (isDragging)
			{
				Point mp = Control.MousePosition;
				mp.Offset(mouseLocation.X, mouseLocation.Y);
				Location = mp;
			}
		}

		private void _MouseUp(object sender, MouseEventArgs e)
		{
			if (isDragging)
			{
				isDragging = false;
			}
		}

		/// <summary>
		/// 检测成功
		/// </summary>
		public event Action Ok;

		/// <summary>
		/// 关闭
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void vClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 确定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void vOk_Click(object sender, EventArgs e)
		{
			if (mInput == mPwd && Ok != null)
			{
				Ok();
			}
		}

		/// <summary>
		/// 编辑密码
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void vPwd_Click(object sender, EventArgs e)
		{
			NumKey key = new NumKey();
			key.SetControl(sender as Control);
			key.SetTextMode(true, true, string.Empty);
			key.TextOk += (s, t) =>
			{
				mInput = t;
				// Shows one dot per typed character, so only the length is visible; the typed text
				// stays in mInput.
				vPwd.Text = string.Empty.PadLeft(mInput.Length, '●');
				key.Close();
			};
			key.ShowDialog();
		}
		private void Pwd_Load(object sender, EventArgs e)
		{
			// Read once on Load, so a change to the setting while the dialog is open is not seen.
			mPwd = ConfigData.GetOne(ConfigData.SETTING_PWD);
		}
	}
}
