/*
 * Settings window that binds to a new ConfigViewModel and closes itself from a button.
 */
using RestSharp;
using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;

namespace RecordatorioSms
{
    /// <summary>
    /// Interaction logic for Winconfig.xaml
    /// </summary>
    public partial class Winconfig : MetroWindow
    {
        public Winconfig()
        {
            InitializeComponent();
            DataContext = new ConfigViewModel();
        }

        private void button_Copy_Click(object sender, RoutedEventArgs e)
        {
            // The handler only dismisses the window and saves nothing from the view model itself.
            this.Close();
        }
    }
}
