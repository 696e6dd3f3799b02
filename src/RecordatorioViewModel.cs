/*
 * Loads pupils with overdue monthly fees from the school database, groups them per pupil and texts
 * each a reminder through an HTTP gateway. GetMoro fills Morosos with one row per unpaid
 * installment, then GetResumen collapses those rows into Resumen, which the send commands walk,
 * setting each row's estatus to Enviado or Error. SendMessage is static so the settings window can
 * reuse it for test messages.
 */
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;

namespace RecordatorioSms
{
    class RecordatorioViewModel : ViewModelBase
    {

        public RelayCommand GetMorososCommand { get; set; }
        public RelayCommand SendMessageCommand { get; set; }
        public RelayCommand SendAllCommand { get; set; }
        public RelayCommand ConfigCommand { get; set; }

        public RecordatorioViewModel()
        {

            GetMorososCommand = new RelayCommand(GetMoro);
            SendAllCommand = new RelayCommand(SendAll);
            SendMessageCommand = new RelayCommand(SendSms);
            ConfigCommand = new RelayCommand(OpenConfig);
            

            Morosos = new ObservableCollection<Moroso>();
            // Both start as the same empty collection, so Cantidad is zero until GetMoro replaces
            // Resumen with a grouped copy.
            Resumen = Morosos;

        }


        #region Propiedades

        private Moroso _MoroActual;
        public Moroso MoroActual
        {
            get
            {
                return _MoroActual;
            }
            set
            {
                _MoroActual = value;
                NotifyPropertyChanged("MoroActual");
            }
        }

        public int Cantidad
        {
            get
            {
                // Recomputed on every read; it refreshes in the view only because the Resumen
                // setter also raises Cantidad.
                return Resumen.Count();
            }
        }


        private ObservableCollection<Moroso> _Morosos;
        public ObservableCollection<Moroso> Morosos
        {
            get
            {
                return _Morosos;
            }
            set
            {
                _Morosos = value;
                NotifyPropertyChanged("Morosos");
            }
        }

        private ObservableCollection<Moroso> _Resumen;
        public ObservableCollection<Moroso> Resumen
        {
            get
            {
                return _Resumen;
            }
            set
            {
                _Resumen = value;
                NotifyPropertyChanged("Resumen");
                NotifyPropertyChanged("Cantidad");
            }
        }

        #endregion

        void SendSms(object obj)
        {

            if (MoroActual == null) return;

            // Keeps only digits and dots, so for example "(0123) 456-7890" becomes "01234567890";
            // a missing number becomes empty.
            string tel = Regex.Replace(MoroActual.alumno.telefonocel ?? "", "[^0-9.]", "");

            // Numbers shorter than 11 characters become empty and are marked Error below; longer
            // ones are cut to their first 11.
            string telefono = (tel.Length < 11) ? "" : tel.Substring(0, 11);

            // Numbers starting with 0243 are not sent and are marked Error, the same as an invalid
            // number.
            if (telefono == string.Empty || telefono.Substring(0, 4) == "0243")
            {
                MoroActual.estatus = "Error";
            }
            else
            {
                MoroActual.estatus = SendMessage(telefono, "Acue. Teresa Renvotix le Notifica que posee una deuda pendiente de: Bs." + MoroActual.saldo.ToString("N") + "; Alumno:" + MoroActual.alumno.nombre) ? "Enviado" : "Error";
            }
            // Raised again because estatus lives on Moroso, which has no change notification of
            // its own.
            NotifyPropertyChanged("MoroActual");
        }

        void OpenConfig(object obj)
        {
            Winconfig window = new Winconfig();
            window.ShowDialog();
        }
        void SendAll(object obj)
        {
            string telefono = "";
            foreach (Moroso e in Resumen)
            {
                string tel = Regex.Replace(e.alumno.telefonocel ?? "", "[^0-9.]", "");

                try
                {
                    // A number shorter than 11 characters makes Substring throw, which the catch
                    // below turns into Error, so one bad row does not stop the loop.
                    telefono = tel.Substring(0, 11);
                    if (telefono.Substring(0, 4) == "0243")
                    {
                        e.estatus = "Error";
                    }
                    else
                    {
                        // Gateway failures are shown by SendMessage and mark the pupil Error.
                        e.estatus = SendMessage(telefono, "Acue. Teresa Renvotix le Notifica que posee una deuda pendiente de: Bs." + e.saldo.ToString("N") + "; Alumno:" + e.alumno.nombre) ? "Enviado" : "Error";
                    } 
                }
                catch { e.estatus = "Error"; }
            }
        }


        public static bool SendMessage(string phone, string message)
        {

            try
            {
                
                var client = new RestClient(RecordatorioSms.Properties.Settings.Default.Server + ":"
                    + RecordatorioSms.Properties.Settings.Default.Port + "/");
                var request = new RestRequest("sendsms");
                // With RestSharp's default GET method, phone and text travel as query-string
                // values.
                request.AddParameter("phone", phone);
                request.AddParameter("text", message);

                // An unreachable gateway or an error status is reported and returns false.
                var response = client.Execute(request);
                if (!response.IsSuccessful) MessageBox.Show(response.ErrorMessage ?? response.StatusDescription);
                return response.IsSuccessful;
            }
            catch (Exception e)
            {
                // Exceptions from building or executing the request end here: the message is shown
                // and false is returned.
                MessageBox.Show(e.Message);
                return false;
            }

        }

        void GetMoro(object obj)
        {
            using var db = new colegioEntities();

            // The open term is the one with estatus 1; with none, nothing is loaded.
            periodo periodoActual = db.periodo.Where(x => x.estatus == 1).FirstOrDefault();
            if (periodoActual == null) return;
            DateTime fechaActual = DateTime.Now;

            // hasta is stored as text and parsed with the current culture; only its month is used,
            // to single out the term's last month.
            DateTime fechafinal = DateTime.Parse(periodoActual.hasta);
            // The cutoff is the 10th of the current month at midnight, so a month counts as
            // overdue only if its date falls before that.
            var fechaDiez = new DateTime(fechaActual.Year, fechaActual.Month, 10);

            // Regular installments: pupils with egresado 0, a positive balance and a date before
            // the cutoff, leaving out the term's final month, which is handled next.
            List<Moroso> cuotas = db.mensualidad.Where(x => x.alumno.egresado == 0).Where(x => x.Saldo > 0 && x.mes < fechaDiez && x.mes.Value.Month != fechafinal.Month).OrderBy(x => x.idmensualidad).OrderBy(x => x.idalumno).Select((x) => new Moroso { id = x.idalumno, mes = x.mes, saldo = (float)x.Saldo, alumno = x.alumno }).ToList();
            // Final-month installments are taken while owing, whatever the cutoff; if their date
            // has not passed yet, half of costo is deducted, e.g. Saldo 100 and costo 120 give 40,
            // and rows left at zero or below are dropped.
            var cuotasMesFinal = db.mensualidad.Where(x => x.alumno.egresado == 0).Where((z) => ((z.mes.Value.Month == fechafinal.Month) && (z.Saldo > 0))).OrderBy(x => x.idmensualidad).OrderBy(x => x.idalumno).Select((x) => new Moroso { id = x.idalumno, mes = x.mes, saldo = (x.mes<DateTime.Now) ? (float)x.Saldo : (float)(x.Saldo - (x.costo * 50) / 100),
                                                                                                                                                                                                                                                                  alumno = x.alumno }).Where(x => x.saldo > 0f).ToList();

            cuotas.AddRange(cuotasMesFinal);


            // The two lists are merged and sorted here by pupil id and then month, and this sort
            // decides the final order.
            Morosos = new ObservableCollection<Moroso>(cuotas.OrderBy(x => x.id).ThenBy(x => x.mes).ToList());
            // Replacing Resumen resets every status to Por Enviar and refreshes Cantidad.
            Resumen = GetResumen();
        }

        #region ResumenColecction

        public ObservableCollection<Moroso> GetResumen()
        {
            // Groups installment rows by pupil id: e.g. rows of 40 and 60 for one pupil give saldo
            // 100, cantidad 2 and two cuotas entries; pupil data comes from the group's first row.
            return new ObservableCollection<Moroso>(Morosos.GroupBy(l => l.id).Select(cl => new Moroso
            {
                id = cl.First().id,
                alumno = cl.First().alumno,
                saldo = cl.Sum(x => x.saldo),
                cantidad = cl.Count(),
                cuotas = cl.Select(x => new Moroso.Mensulidad { fecha = x.mes, Saldo = x.saldo }).ToList(),
                estatus = "Por Enviar"
            }).ToList());
        }
        #endregion resumenColeccion
    }
}
