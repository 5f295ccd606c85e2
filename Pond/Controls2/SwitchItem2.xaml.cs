/*
 * A clickable tile with a title. A click raises ToClick with Num, whose meaning is up to the
 * owner. ChangeBg replaces the background image, and SetMore enlarges the tile to 162 by 150.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Pond.Controls2
{
    /// <summary>
    /// SwitchItem2.xaml 的交互逻辑
    /// </summary>
    public partial class SwitchItem2 : UserControl
    {
        public SwitchItem2()
        {
            InitializeComponent();
        }

        public event Action<int> ToClick;

        public string Title
        {
            get
            {
                return vTitle.Text;
            }
            set
            {
                vTitle.Text = value;
            }
        }
        public int Num { get; set; }

        public void ChangeBg(string path)
        {
            // path must be an absolute URI string, such as a pack URI, because the Uri constructor
            // throws on a relative string.
            vMain.Background = new ImageBrush(new BitmapImage(new Uri(path)));
        }


        public void SetMore()
        {
            vMain.Width = 162;
            vMain.Height = 150;
        }

        private void vTitle_Click(object sender, EventArgs e)
        {
            ToClick?.Invoke(Num);
        }
    }
}
