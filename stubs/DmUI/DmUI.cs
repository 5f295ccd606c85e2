// Stand-in for DmUI, the maker's touch-screen UI library, which is not served: a keypad, a
// confirm dialog, a toast, a help message, a check tile and a tab strip, with only the members
// the program calls, written from those callers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DmUI
{
    /// <summary>
    /// 数字键盘。数字模式返回范围内、按小数位取整的数值；文本模式返回输入的文字。
    /// </summary>
    public class NumKey : Form
    {
        private Label vValue;
        private Control mControl;
        private string mText = string.Empty;
        private double mNum;
        private int mPlace;
        private double mMin = double.MinValue;
        private double mMax = double.MaxValue;
        private bool mTextMode;
        private bool mPassword;

        public event Action<Control, double> Ok;

        public event Action<Control, string> TextOk;

        public NumKey()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 380);
            vValue = new Label { Bounds = new Rectangle(10, 10, 280, 50), Font = new Font(Font.FontFamily, 20), TextAlign = ContentAlignment.MiddleRight, BorderStyle = BorderStyle.FixedSingle };
            Controls.Add(vValue);
            string[] keys = { "7", "8", "9", "4", "5", "6", "1", "2", "3", ".", "0", "←", "取消", "确定" };
            for (int i = 0; i < keys.Length; i++)
            {
                var key = new Button { Text = keys[i], Bounds = new Rectangle(10 + (i % 3) * 95, 70 + (i / 3) * 60, i < 12 ? 90 : 137, 55), Font = new Font(Font.FontFamily, 16) };
                if (i == 13)
                {
                    key.Left = 153;
                }
                key.Click += (s, e) => Press(((Button)s).Text);
                Controls.Add(key);
            }
        }

        public void SetNum(double num)
        {
            mNum = num;
        }

        public void SetPlace(int place)
        {
            mPlace = place;
        }

        public void SetMin(double min)
        {
            mMin = min;
        }

        public void SetMax(double max)
        {
            mMax = max;
        }

        /// <summary>
        /// The control being edited, handed back as the first argument of Ok and TextOk.
        /// </summary>
        public void SetControl(Control control)
        {
            mControl = control;
        }

        public void SetTextMode(bool text, bool password, string value)
        {
            mTextMode = text;
            mPassword = password;
            mText = value ?? string.Empty;
            show();
        }

        /// <summary>
        /// 按键：数字、小数点、退格、取消、确定
        /// </summary>
        public void Press(string key)
        {
            if (key == "取消")
            {
                Close();
            }
            else if (key == "←")
            {
                if (mText.Length > 0)
                    mText = mText.Substring(0, mText.Length - 1);
            }
            else if (key == "确定")
            {
                ok();
                return;
            }
            else if (key != "." || (mPlace > 0 && !mText.Contains(".")) || mTextMode)
            {
                mText += key;
            }
            show();
        }

        private void ok()
        {
            if (mTextMode)
            {
                TextOk?.Invoke(mControl, mText);
                return;
            }
            double value;
            if (!double.TryParse(mText, out value))
            {
                value = mNum;
            }
            if (value < mMin || value > mMax)
            {
                Toast.Show(string.Format("请输入{0}到{1}", mMin, mMax));
                return;
            }
            Ok?.Invoke(mControl, Math.Round(value, mPlace));
        }

        private void show()
        {
            vValue.Text = mPassword ? string.Empty.PadLeft(mText.Length, '●') : mText;
        }
    }

    /// <summary>
    /// 确认对话框：确定引发 OK，由订阅者关闭；取消直接关闭。
    /// </summary>
    public class Choose : Form
    {
        private Label vMessage;

        public event Action OK;

        public Choose()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(360, 180);
            vMessage = new Label { Bounds = new Rectangle(10, 10, 340, 100), Font = new Font(Font.FontFamily, 16), TextAlign = ContentAlignment.MiddleCenter };
            var vOk = new Button { Text = "确定", Bounds = new Rectangle(40, 120, 120, 45) };
            var vCancel = new Button { Text = "取消", Bounds = new Rectangle(200, 120, 120, 45) };
            vOk.Click += (s, e) => OK?.Invoke();
            vCancel.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { vMessage, vOk, vCancel });
        }

        public void SetMessage(string message)
        {
            vMessage.Text = message;
        }
    }

    /// <summary>
    /// 提示：显示片刻后自动关闭
    /// </summary>
    public class Toast
    {
        public const int SHOW_TIME = 1500;

        public static void Show(string text)
        {
            var form = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                TopMost = true,
                ClientSize = new Size(320, 60),
                BackColor = Color.Black
            };
            form.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(form.Font.FontFamily, 14) });
            var timer = new Timer { Interval = SHOW_TIME };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                form.Close();
            };
            form.Show();
            timer.Start();
        }
    }

    /// <summary>
    /// 帮助信息：由用户关闭
    /// </summary>
    public class Helps
    {
        public static void Show(string text)
        {
            MessageBox.Show(text, "提示");
        }
    }
}

namespace DmUI.Controls
{
    /// <summary>
    /// 选择块：单击引发 Checked，IsChecked 决定是否显示为选中
    /// </summary>
    public class CheckItem : UserControl
    {
        private Label vTitle;
        private bool mIsChecked;

        public event EventHandler Checked;

        public CheckItem()
        {
            Size = new Size(120, 60);
            vTitle = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font.FontFamily, 14) };
            vTitle.Click += (s, e) => OnClick(e);
            Controls.Add(vTitle);
            IsChecked = false;
        }

        public int Index { get; set; }

        public string Title
        {
            get { return vTitle.Text; }
            set { vTitle.Text = value; }
        }

        public bool IsChecked
        {
            get { return mIsChecked; }
            set
            {
                mIsChecked = value;
                BackColor = value ? Color.FromArgb(0, 122, 204) : Color.White;
                vTitle.ForeColor = value ? Color.White : Color.Black;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Checked?.Invoke(this, e);
        }
    }

    /// <summary>
    /// 标签头：设置 Items 重建标签并选中第一个；设置 SelectedIndex 引发 TabChanged
    /// </summary>
    public class TabHead : UserControl
    {
        private List<string> mItems;
        private int mSelectedIndex = -1;
        private FlowLayoutPanel vTabs;

        public event Action<int> TabChanged;

        public TabHead()
        {
            vTabs = new FlowLayoutPanel { Dock = DockStyle.Fill };
            Controls.Add(vTabs);
        }

        public List<string> Items
        {
            get { return mItems; }
            set
            {
                mItems = value;
                vTabs.Controls.Clear();
                if (mItems != null)
                {
                    for (int i = 0; i < mItems.Count; i++)
                    {
                        int index = i;
                        var tab = new Label { Text = mItems[i], AutoSize = false, Size = new Size(120, Height - 6), TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font.FontFamily, 14) };
                        tab.Click += (s, e) => SelectedIndex = index;
                        vTabs.Controls.Add(tab);
                    }
                }
                SelectedIndex = mItems != null && mItems.Count > 0 ? 0 : -1;
            }
        }

        public int SelectedIndex
        {
            get { return mSelectedIndex; }
            set
            {
                mSelectedIndex = value;
                for (int i = 0; i < vTabs.Controls.Count; i++)
                {
                    vTabs.Controls[i].BackColor = i == value ? Color.FromArgb(0, 122, 204) : Color.Transparent;
                }
                TabChanged?.Invoke(value);
            }
        }
    }
}
