/*
 * Entity for a school term; the reminder code reads only estatus, where 1 marks the current term,
 * and hasta, an end date kept as text and parsed.
 */
using System;

namespace RecordatorioSms
{
    public class periodo
    {
        public int idperiodo { get; set; }
        public string Descripcion { get; set; }
        public string desde { get; set; }
        public string hasta { get; set; }
        public Nullable<decimal> inscripcion { get; set; }
        public Nullable<decimal> mensualidad { get; set; }
        public Nullable<int> estatus { get; set; }
        public Nullable<int> cantmeses { get; set; }
        public Nullable<int> mesdesde { get; set; }
        public Nullable<int> meshasta { get; set; }
    }
}
