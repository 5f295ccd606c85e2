/*
 * A numbered, selectable tile. IsChecked swaps the background between two resource images, and No
 * sets the title text. A click raises Selected with Index rather than No, so the owner can map the
 * click back to the tile's position in its own list.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Pond.Controls2
{
    /// <summary>
    /// SelectedItem2.xaml 的交互逻辑
    /// </summary>
    public partial class SelectedItem2 : UserControl
    {
        private bool mIsChecked;
        private int mNo;

        public SelectedItem2()
        {
            InitializeComponent();
        }

        public event Action<int> Selected;
        public bool IsChecked
        {
            get
            {
                return mIsChecked;
            }
            set
            {
                mIsChecked = value;
                if (mIsChecked)
                {
                    // Each set builds a new brush and bitmap, even when the value has not changed.
                    vMain.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Resources/selected1.png")));
                }
                else
                {
                    vMain.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/Resources/selected0.png")));
                }
            }
        }


        public int No
        {
            get
            {
                return mNo;
            }
            set
            {
                mNo = value;
                vTitle.Text = string.Format("{0}号", mNo);
            }
        }
        /// <summary>
        /// Index is independent of No and is assigned by the owner. It is the value passed to
        /// Selected.
        /// </summary>
        public int Index { get; set; }

        private void vTitle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Selected?.Invoke(Index);
        }
    }
}
