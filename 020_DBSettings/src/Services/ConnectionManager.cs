using System.Data.Common;
using System.IO;
using BaseLib;

namespace DBSettings.Services
{
    /// <summary>
    /// Hands DBServices the connection strings of its databases (DB.GetConnectionFromDbName and
    /// DB.GetConnectionCompactFromDbName).
    /// </summary>
    public static class ConnectionManager
    {
        /// <summary>
        /// The saved database on the saved server, whatever logical database asks; null while no
        /// server is saved.
        /// </summary>
        public static string GetDBConnectionString(string dbName)
        {
            return SavedConnectionSettings.GetCurrentSettings().GetConnectionString(true);
        }

        /// <summary>
        /// A compact database is the file dbName.sdf in the program's data folder on this machine.
        /// </summary>
        public static string GetCompactConnectionString(string dbName)
        {
            var builder = new DbConnectionStringBuilder();
            builder["Data Source"] = Path.Combine(AppManager.CommonAppDir, dbName + ".sdf");
            return builder.ConnectionString;
        }
    }
}
