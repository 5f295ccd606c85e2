using Pond.Pages;
using System.Windows;
using System.Windows.Controls;

namespace Pond.Pages2
{
    /// <summary>
    /// SettingPage2.xaml
    /// </summary>
    public partial class SettingPage2 : UserControl
    {
        public SettingPage2()
        {
            InitializeComponent();
            vHost.Child = new PondPage();
        }

        private void vSys_Click(object sender, RoutedEventArgs e)
        {
            vHost.Visibility = Visibility.Visible;
            vHost.Child = new SysPage();
            // Clearing the panel unloads any ComPage2 there, which stops its timer.
            vContent.Children.Clear();
        }

        private void vPond_Click(object sender, RoutedEventArgs e)
        {
            vHost.Visibility = Visibility.Visible;
            vHost.Child = new PondPage();
            vContent.Children.Clear();
        }

        private void vCom_Click(object sender, RoutedEventArgs e)
        {
            // The Windows Forms host draws above WPF content in the same grid cell, so it must be
            // collapsed for the page in vContent to show. A page already there is unloaded first,
            // which stops its timer.
            vHost.Visibility = Visibility.Collapsed;
            vContent.Children.Clear();
            vContent.Children.Add(new ComPage2());
        }
    }
}
