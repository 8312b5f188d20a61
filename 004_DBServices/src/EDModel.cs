using System.Data.EntityClient;

namespace DBServices
{
    /// <summary>
    /// An entity model of a database: it turns the database's provider connection string into the
    /// entity connection string of the model (its metadata resources, provider and connection).
    /// </summary>
    internal class EDModel
    {
        public EDMType Type { get; private set; }
        /// <summary>Null until Initialize gets a connection string.</summary>
        public string ConnectionStr { get; private set; }

        public EDModel(EDMType type)
        {
            Type = type;
        }

        /// <summary>
        /// The model's metadata is embedded under the name of its context (MainContext.csdl,
        /// .ssdl, .msl); a compact database uses the SQL Server Compact provider.
        /// </summary>
        public void Initialize(string connectionStr, bool isCompact)
        {
            if (connectionStr == null)
            {
                ConnectionStr = null;
                return;
            }
            string model = GetModelName(Type);
            var builder = new EntityConnectionStringBuilder
            {
                Metadata = string.Format("res://*/{0}.csdl|res://*/{0}.ssdl|res://*/{0}.msl", model),
                Provider = isCompact ? "System.Data.SqlServerCe.4.0" : "System.Data.SqlClient",
                ProviderConnectionString = connectionStr
            };
            ConnectionStr = builder.ConnectionString;
        }

        public static string GetModelName(EDMType type)
        {
            switch (type)
            {
                case EDMType.MainEDM: return "MainContext";
                case EDMType.UsualEntity: return "C_Context";
                case EDMType.CrewHoursEDM: return "CrewHoursContext";
                case EDMType.ExportImportEDM: return "ExImContext";
                default: return "IE_Context";
            }
        }
    }
}
