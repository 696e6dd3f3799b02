/*
 * Database-first Entity Framework context whose model and connection come from the colegioEntities
 * entry in the configuration file; OnModelCreating throws, so code-first model building is never
 * used.
 */
namespace RecordatorioSms
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class colegioEntities : DbContext
    {
        public colegioEntities()
            : base("name=colegioEntities")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<alumno> alumno { get; set; }
        public DbSet<mensualidad> mensualidad { get; set; }
        public DbSet<periodo> periodo { get; set; }
    }
}
