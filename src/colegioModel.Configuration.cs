namespace RecordatorioSms
{
    using System.Data.Entity;
    using System.Data.Entity.Core.Common;
    using System.Data.SQLite;
    using System.Data.SQLite.EF6;

    /// <summary>
    /// Registers SQLite, the provider named by colegioModel.ssdl and App.config, for colegioEntities;
    /// on .NET the DbProviderFactories section of App.config is not read. EF finds this class by itself.
    /// </summary>
    public class colegioConfiguration : DbConfiguration
    {
        public colegioConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
        }
    }
}
