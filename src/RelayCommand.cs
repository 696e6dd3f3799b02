using System;
using System.Windows.Input;

namespace RecordatorioSms
{
    /// <summary>
    /// Command that hands the button's parameter to a view model method; it can always run.
    /// </summary>
    class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;

        public RelayCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
