/*
 * Entity for a pupil row, read through colegioEntities; the reminder code uses telefonocel for the
 * SMS number, nombre in the message text, idalumno to group installments and egresado, where 0
 * selects pupils still enrolled.
 */
using System;
using System.Collections.Generic;

namespace RecordatorioSms
{
    public class alumno
    {
        public alumno()
        {
            // Starts with an empty set so the installment navigation collection is never null on a
            // newly created pupil.
            this.mensualidad = new HashSet<mensualidad>();
        }

        public int idalumno { get; set; }
        public string nombre { get; set; }
        public Nullable<System.DateTime> fechaingreso { get; set; }
        public Nullable<System.DateTime> fechadenac { get; set; }
        public string telefonohab { get; set; }
        public string telefonocel { get; set; }
        public string telefonoemp { get; set; }
        public string cedularep { get; set; }
        public string nombrerep { get; set; }
        public string fotoalumno { get; set; }
        public string fotorep { get; set; }
        public string rifrep { get; set; }
        public string nombrejuridico { get; set; }
        public string direccionfiscal { get; set; }
        public string direction { get; set; }
        public Nullable<int> edad { get; set; }
        public Nullable<int> egresado { get; set; }
        public string Grado { get; set; }
        public string seccion { get; set; }
    
        public virtual ICollection<mensualidad> mensualidad { get; set; }
    }
}
