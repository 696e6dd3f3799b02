/*
 * Entity for one monthly fee of a pupil: mes is the month's date, Saldo the amount still owed and
 * costo the full fee, halved in the final-month discount.
 */
using System;

namespace RecordatorioSms
{
    public class mensualidad
    {
        public int idmensualidad { get; set; }
        public int idalumno { get; set; }
        public Nullable<System.DateTime> mes { get; set; }
        public Nullable<decimal> Saldo { get; set; }
        public string idtran { get; set; }
        public Nullable<int> idperiodo { get; set; }
        public Nullable<int> idinscripcion { get; set; }
        public Nullable<decimal> costo { get; set; }
        public Nullable<decimal> costoanterior { get; set; }
    
        public virtual alumno alumno { get; set; }
    }
}
