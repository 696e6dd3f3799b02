using System.ComponentModel;

namespace RecordatorioSms
{
    /// <summary>
    /// Base of the view models: tells the windows' bindings which property changed.
    /// </summary>
    class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
