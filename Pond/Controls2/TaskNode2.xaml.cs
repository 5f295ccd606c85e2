/*
 * A tile that stores one pond and opens the PondTask dialog for it on click, so SetData must run
 * before the click. SetMore enlarges the tile to 162 by 150.
 */
using Pond.Widgets;
using PondCore;
using PondDb;
using PondDb.Models;
using System.Windows.Controls;

namespace Pond.Controls2
{
    /// <summary>
    /// TaskNode2.xaml 的交互逻辑
    /// </summary>
    public partial class TaskNode2 : UserControl
    {
        private PondModel mData;
        public TaskNode2()
        {
            InitializeComponent();
        }

        public void SetData(PondModel data)
        {
            mData = data;
        }

        public void SetMore()
        {
            vMain.Width = 162;
            vMain.Height = 150;
        }

        private void vTitle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            PondTask s = new PondTask();
            s.SetData(mData);
            s.ShowDialog();
        }
    }
}
