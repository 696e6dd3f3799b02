/*
 * Runs RecordatorioViewModel against a real SQLite file and against in-memory objects. The first
 * test builds a temporary database from colegio.sql, seeds one period, four pupils and seven fees,
 * runs GetMorososCommand and checks the summary rows, then closes the period and expects an empty
 * list. The second test checks that both send commands mark a moroso whose mobile number is
 * unusable as "Error".
 */
using System;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Xunit;

namespace RecordatorioSms.Tests
{
    public class RecordatorioViewModelTests
    {
        [Fact]
        public void GetMorososCommandSumsUnpaidFeesPerEnrolledPupil()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            // The trailing separator is kept so the view models created below read the colegio.db
            // that this test builds in the temporary folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", folder + Path.DirectorySeparatorChar);
            // mesActual is the first day of the current month; mesFinal is two months later, and
            // the period's end date is set 20 days past it.
            var mesActual = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            var mesFinal = mesActual.AddMonths(2);
            using (var db = new SQLiteConnection("data source=" + Path.Combine(folder, "colegio.db")))
            {
                db.Open();
                // colegio.sql is read from the test's working directory and creates the schema
                // before any rows are inserted.
                new SQLiteCommand(File.ReadAllText("colegio.sql"), db).ExecuteNonQuery();
                var periodo = new SQLiteCommand("INSERT INTO periodo (idperiodo, hasta, estatus) VALUES (@id, @hasta, @estatus)", db);
                periodo.Parameters.AddWithValue("@id", 1);
                periodo.Parameters.AddWithValue("@hasta", mesFinal.AddDays(20).ToString("yyyy-MM-dd"));
                periodo.Parameters.AddWithValue("@estatus", 1);
                periodo.ExecuteNonQuery();
                foreach (var (id, nombre, egresado) in new[] { (1, "Ana", 0), (2, "Luis", 0), (3, "Egresada", 1), (4, "Al dia", 0) })
                {
                    var cmd = new SQLiteCommand("INSERT INTO alumno (idalumno, nombre, egresado) VALUES (@id, @nombre, @egresado)", db);
                    cmd.Parameters.AddWithValue("@id", id);
                    cmd.Parameters.AddWithValue("@nombre", nombre);
                    cmd.Parameters.AddWithValue("@egresado", egresado);
                    cmd.ExecuteNonQuery();
                }
                // Each tuple is (pupil id, month, balance). Pupil 3 is a graduate and pupil 4 owes
                // nothing; the asserts expect neither of them in the summary.
                var cuotas = new[]
                {
                    (1, mesActual.AddMonths(-2), 100m),
                    (1, mesActual.AddMonths(-1), 50m),
                    (1, mesFinal, 100m),
                    (2, mesActual.AddMonths(-1), 30m),
                    (2, mesFinal.AddYears(-1), 40m),
                    (3, mesActual.AddMonths(-1), 100m),
                    (4, mesActual.AddMonths(-1), 0m)
                };
                // Incremented before each insert, so the fee ids run from 1 to 7.
                int idmensualidad = 0;
                foreach (var (idalumno, mes, saldo) in cuotas)
                {
                    var cmd = new SQLiteCommand("INSERT INTO mensualidad (idmensualidad, idalumno, mes, Saldo, costo) VALUES (@id, @idalumno, @mes, @saldo, @costo)", db);
                    cmd.Parameters.AddWithValue("@id", ++idmensualidad);
                    cmd.Parameters.AddWithValue("@idalumno", idalumno);
                    cmd.Parameters.AddWithValue("@mes", mes);
                    cmd.Parameters.AddWithValue("@saldo", saldo);
                    cmd.Parameters.AddWithValue("@costo", 80m);
                    cmd.ExecuteNonQuery();
                }
            }

            var viewModel = new RecordatorioViewModel();
            // RelayCommand passes the parameter straight through to the view model method, so null
            // is enough here.
            viewModel.GetMorososCommand.Execute(null);

            // Rows are expected in this order; Luis's two fees, 30 and 40, give the expected 70.
            Assert.Equal(new[] { "Ana", "Luis" }, viewModel.Resumen.Select(x => x.alumno.nombre));
            Assert.Equal(new[] { 210f, 70f }, viewModel.Resumen.Select(x => x.saldo));
            Assert.Equal(new[] { 3, 2 }, viewModel.Resumen.Select(x => x.cantidad));
            Assert.All(viewModel.Resumen, x => Assert.Equal("Por Enviar", x.estatus));
            Assert.Equal(2, viewModel.Cantidad);

            using (var db = new SQLiteConnection("data source=" + Path.Combine(folder, "colegio.db")))
            {
                db.Open();
                // With the only period closed, a freshly built view model is expected to list
                // nobody.
                new SQLiteCommand("UPDATE periodo SET estatus = 0", db).ExecuteNonQuery();
            }
            var sinPeriodo = new RecordatorioViewModel();
            sinPeriodo.GetMorososCommand.Execute(null);
            Assert.Equal(0, sinPeriodo.Cantidad);
        }

        /// <summary>
        /// Covers a number with a non-mobile prefix, one that is too short, and a missing number.
        /// </summary>
        [Theory]
        [InlineData("0243-5551234")]
        [InlineData("0412-555")]
        [InlineData(null)]
        public void SendCommandsMarkUnusableMobileAsError(string telefonocel)
        {
            var viewModel = new RecordatorioViewModel();
            viewModel.MoroActual = new Moroso { alumno = new alumno { telefonocel = telefonocel } };
            viewModel.Resumen = new ObservableCollection<Moroso> { new Moroso { alumno = new alumno { telefonocel = telefonocel } } };

            // The asserts show that the first command updates MoroActual and the second updates
            // the rows in Resumen.
            viewModel.SendMessageCommand.Execute(null);
            viewModel.SendAllCommand.Execute(null);

            Assert.Equal("Error", viewModel.MoroActual.estatus);
            Assert.Equal("Error", viewModel.Resumen[0].estatus);
        }
    }
}
