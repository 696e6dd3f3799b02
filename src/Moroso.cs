/*
 * Row type for the reminder list: one unpaid installment after loading, or one pupil's total after
 * grouping, when cantidad and cuotas are filled and estatus tracks sending.
 */
using System;
using System.Collections.Generic;

namespace RecordatorioSms
{
    class Moroso
    {
        public int? id { get; set; }

        public float saldo { get; set; }

        public DateTime? mes { get; set; }

        public alumno alumno { get; set; }

        public int cantidad { get; set; }

        public List<Mensulidad> cuotas { get; set; }

        public class Mensulidad
        {
            public DateTime? fecha { get; set; }
            public float Saldo { get; set; }
        }

        public float costo { get; set; }

        public string estatus { get; set; }
    }
}
