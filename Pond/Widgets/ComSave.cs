using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using Newtonsoft.Json;
using DmUI;
using PondCore;
using PondDb;
using PondDb.Models;

namespace Pond.Widgets
{
	/// <summary>
	/// 串口参数
	/// </summary>
	public partial class ComSave : Form
	{
		private ComModel mData;//编辑的传入数据

		private Point mouseLocation;
		private bool isDragging;

		/// <summary>
		/// 保存成功
		/// </summary>
		public Action Saved;

		/// <summary>
		/// 构造，初始化页面
		/// </summary>
		public ComSave()
		{
			InitializeComponent();
			//初始化串口列表
			freshCom();

			vKind.Items.Add(ViewHelper.GetComKind(ComData.KIND_COL));
			vKind.Items.Add(ViewHelper.GetComKind(ComData.KIND_SWITCH));
		}

		private void _MouseDown(object sender, MouseEventArgs e)
		{
			if (this.WindowState == FormWindowState.Maximized)
			{
				isDragging = false;
				return;
			}
			if (e.Button == MouseButtons.Left)
			{
				// Negated grab point inside the header. Adding it to the cursor keeps that point
				// under the finger, e.g. grab at (20,10), cursor at (500,300) puts the form at
				// (480,290).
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
		/// 设置页面数据
		/// </summary>
		/// <param name="data"></param>
		public void SetData(ComModel data)
		{
			mData = data;
			dataToView();
		}

		/// <summary>
		/// 初始化串口设备列表
		/// </summary>
		private void freshCom()
		{
			vCom.Items.Clear();
			// A blank first entry lets the port be left unset, since the list accepts only listed
			// values.
			vCom.Items.Add("");
			string[] com = System.IO.Ports.SerialPort.GetPortNames();
			for (int i = 0; i < com.Length; i++)
				vCom.Items.Add(com[i]);
		}

		/// <summary>
		/// 页面参数写入
		/// </summary>
		private void dataToView()
		{
			if (mData == null)
			{
				return;
			}
			if (mData.Id > 0)//编辑
			{
				vTitle.Text = "编辑串口";
				// Kind is 1-based against the two items added in the constructor, so Kind 1
				// selects index 0.
				vKind.SelectedIndex = mData.Kind - 1;
			}
			else//新增
			{
				vTitle.Text = "新增串口";
				vKind.SelectedIndex = 0;
			}
			vCom.Text = mData.Com;
			vNo.Text = mData.No.ToString();
		}

		/// <summary>
		/// 打开数字键盘
		/// </summary>
		/// <param name="control">编辑框</param>
		/// <param name="place">小数点位置</param>
		/// <param name="min">自动检测最小值</param>
		/// <param name="max">自动检测最大值</param>
		private void setKeyboard(Control control, int place, double min, double max)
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
		/// 输入编号
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void vNo_Click(object sender, EventArgs e)
		{
			setKeyboard(vNo, 0, 1, 999);
		}

		/// <summary>
		/// 保存
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void vSave_Click(object sender, EventArgs e)
		{
			if (mData == null)
			{
				return;
			}
			int no = int.Parse(vNo.Text);
			if (no == 0)
			{
				Toast.Show("请选择编号");
				return;
			}
			// Uniqueness is checked before any field of mData is overwritten, so a rejected save
			// leaves the entry as it was.
			if (ComData.IsNoExist(mData.Id, no))
			{
				Toast.Show("编号已存在");
				return;
			}

			mData.Com = vCom.Text;
			mData.No = no;
			mData.Kind = vKind.SelectedIndex + 1;
			if (mData.Id > 0)
			{
				ComData.ToEdit(mData);
			}
			else
			{
				ComData.ToAdd(mData);
			}
			LogData.Add(LogData.GROUP_USER, "保存串口", JsonConvert.SerializeObject(mData));
			// Runs after the store so devices, polling and status upload pick up the saved entry.
			DeviceManager.UpdateCom();
			GatherManager.UpdateComTask();
			StatusManager.UploadCom();
			Saved?.Invoke();
			Close();
		}

		/// <summary>
		/// 刷新串口
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void vCom_DropDown(object sender, EventArgs e)
		{
			// Reread on every drop-down so ports plugged in after the dialog opened appear; the
			// chosen port stays chosen when it is still listed.
			var com = vCom.Text;
			freshCom();
			vCom.Text = com;
		}
	}
}
