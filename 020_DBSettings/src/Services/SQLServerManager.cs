using System;
using System.Data.SqlClient;
using BaseLib;

namespace DBSettings.Services
{
    /// <summary>
    /// Connections to the server and the database that the saved settings name.
    /// </summary>
    public static class SQLServerManager
    {
        /// <summary>
        /// True when the saved server accepts a connection with the saved sign-in.
        /// </summary>
        public static bool TestConnection()
        {
            var connectionString = SavedConnectionSettings.GetCurrentSettings().GetConnectionString(false);
            if (connectionString == null)
                return false;
            try
            {
                using (var connection = new SqlConnection(connectionString))
                    connection.Open();
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in connecting to SQL Server!");
                return false;
            }
        }

        /// <summary>
        /// An open connection to the saved database, or to the server alone (its default
        /// database) when withDatabase is false.
        /// </summary>
        internal static SqlConnection OpenConnection(bool withDatabase)
        {
            var connectionString = SavedConnectionSettings.GetCurrentSettings().GetConnectionString(withDatabase);
            if (connectionString == null)
                throw new InvalidOperationException("No database server is saved in the connection settings!");
            var connection = new SqlConnection(connectionString);
            try
            {
                connection.Open();
            }
            catch
            {
                connection.Dispose();
                throw;
            }
            return connection;
        }

        /// <summary>
        /// A command with no time limit: schema steps and restores may run long.
        /// </summary>
        internal static SqlCommand CreateCommand(SqlConnection connection, string sql, params SqlParameter[] parameters)
        {
            var command = new SqlCommand(sql, connection) { CommandTimeout = 0 };
            command.Parameters.AddRange(parameters);
            return command;
        }
    }
}
