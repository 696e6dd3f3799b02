/*
 * Binds the window to a new RecordatorioViewModel, and two buttons redraw the data grid.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MahApps.Metro.Controls;

namespace RecordatorioSms
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        public MainWindow()
        {
            InitializeComponent();
            // Each window gets its own view model, which acts as the source for the data bindings.
            DataContext = new RecordatorioViewModel();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Rebuilds the grid's view from its current items, so changes the grid was not told
            // about are shown.
            this.dataGrid.Items.Refresh();
        }

        private void button1_Copy_Click(object sender, RoutedEventArgs e)
        {
            // Does the same redraw as the other button.
            this.dataGrid.Items.Refresh();
        }
    }
}
