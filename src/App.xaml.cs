using System.Windows;
using RestSharp;
using RecordatorioSms;

namespace RecordatorioSms
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
    }
}
