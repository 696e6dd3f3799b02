// Stand-in for MahApps.Metro, which NuGet does not serve: only the MetroWindow base class of the
// program's windows, as a plain WPF Window without the Metro styling.
using System.Windows;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
    }
}
