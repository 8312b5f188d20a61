using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using BaseLib;

namespace DBSettings
{
    /// <summary>
    /// The database server and database that this machine works with, kept in the user's settings
    /// file of the program, which its later versions read too. Every logical database of the program
    /// (ShipManager, CrewHours, ExportImportInfo) is this one database.
    /// </summary>
    [Serializable]
    public class SavedConnectionSettings : ICommonUserSettings
    {
        [XmlIgnore]
        public string PostfixFileName { get { return "DB"; } }

        /// <summary>
        /// The server as SQL Server takes it: host, host\instance or host,port.
        /// </summary>
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        /// <summary>
        /// True: the Windows account of the user signs in; false: UserName and Password do.
        /// </summary>
        public bool UseWindowsAuthentication { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        public SavedConnectionSettings()
        {
            UseWindowsAuthentication = true;
        }

        public static SavedConnectionSettings GetCurrentSettings()
        {
            return new CommonUserSettingsManager<SavedConnectionSettings>().GetSettings();
        }

        public bool Save()
        {
            return new CommonUserSettingsManager<SavedConnectionSettings>().Save(this);
        }

        /// <summary>
        /// True when the saved server runs on this machine.
        /// </summary>
        public static bool IsLocalConnection()
        {
            var serverName = GetCurrentSettings().ServerName;
            if (string.IsNullOrWhiteSpace(serverName))
                return false;
            // The instance and the port are not part of the host name.
            var host = serverName.Split('\\', ',')[0].Trim();
            // SQL Server takes "." and "localhost" for this machine, as it does "(local)".
            if (host == "." || string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase))
                host = "(local)";
            return NetworkManager.IsLocalServer(host);
        }

        /// <summary>
        /// The connection string to the saved database, or to the server alone when withDatabase
        /// is false; null while no server is saved.
        /// </summary>
        public string GetConnectionString(bool withDatabase)
        {
            if (string.IsNullOrWhiteSpace(ServerName))
                return null;

            var builder = new SqlConnectionStringBuilder();
            builder.DataSource = ServerName;
            if (withDatabase && !string.IsNullOrWhiteSpace(DatabaseName))
                builder.InitialCatalog = DatabaseName;
            builder.IntegratedSecurity = UseWindowsAuthentication;
            if (!UseWindowsAuthentication)
            {
                builder.UserID = UserName ?? string.Empty;
                builder.Password = Password ?? string.Empty;
            }
            // The entity models read related rows while a query is still open.
            builder.MultipleActiveResultSets = true;
            return builder.ConnectionString;
        }
    }
}
