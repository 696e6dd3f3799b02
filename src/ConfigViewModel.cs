/*
 * Backs the settings window: Server and Port read and write the application settings directly,
 * Save persists them, and SendTestCommand sends a fixed test text to the number typed in telefono
 * through the same SMS gateway call the reminders use. Edits to Server or Port take effect on the
 * next send even before Save, but are lost on restart unless saved.
 */
using System;
using System.Windows;
using RecordatorioSms.Properties;

namespace RecordatorioSms
{
    class ConfigViewModel : ViewModelBase
    {
        public RelayCommand SendTestCommand { get; set; }
        public RelayCommand SaveCommand { get; set; }

        public ConfigViewModel()
        {
            SendTestCommand = new RelayCommand(Sendtest);
            SaveCommand = new RelayCommand(Save);

        }

        void Save(object obj)
        {
            try
            {
                // Writes the in-memory Server and Port values to the user settings store; a
                // failure is shown in a message box instead of propagating.
                Settings.Default.Save();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
       
        void Sendtest(object obj)
        {
            try
            {
                // Goes through the same gateway call as the reminders, so it checks the saved
                // Server and Port; SendMessage reports its own errors.
                if (RecordatorioViewModel.SendMessage(telefono, "Esta es una prueba de Evleria Softwares - Sms Recordatorio"))
                    MessageBox.Show("Se ha enviado el mensaje al Telefono: " + telefono);
            } catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            
        }

        #region Propiedades
        public static string Server
        {
            get
            {
                return Properties.Settings.Default.Server;
            }
            set
            {
                Properties.Settings.Default.Server = value;
            }
        }

        public static string Port
        {
            get
            {
                return Properties.Settings.Default.Port;
            }
            set
            {
                Properties.Settings.Default.Port = value;
            }
        }

        private string _telefono;

        /// <summary>
        /// Raises a change notice so the bound text box stays in sync; its value is used only as
        /// the test destination.
        /// </summary>
        public string telefono
        {
            get
            {
                return _telefono;
            }
            set
            {
                _telefono = value;
                NotifyPropertyChanged("telefono");
            }
        }

        #endregion
    }
}
