using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using BaseLib;

namespace DBSettings.Services
{
    /// <summary>
    /// The database steps of a ship's recovery on this machine's server: the saved database is
    /// made anew from the standard backup that comes with the program, then brought up to it.
    /// </summary>
    public static class RecoverManager
    {
        private static string StandardBackupPath { get { return Path.Combine(AppManager.CurrentDir, "StandardDB.bak"); } }

        /// <summary>
        /// True when the server holds the saved database.
        /// </summary>
        public static bool CheckIfHasDB()
        {
            try
            {
                using (var connection = SQLServerManager.OpenConnection(false))
                using (var command = SQLServerManager.CreateCommand(connection, "SELECT DB_ID(@name)",
                    new SqlParameter("@name", SavedConnectionSettings.GetCurrentSettings().DatabaseName ?? string.Empty)))
                    return !(command.ExecuteScalar() is DBNull);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in checking if database exists!");
                return false;
            }
        }

        /// <summary>
        /// Replaces the saved database with the standard backup, closing its other connections.
        /// </summary>
        public static bool RestoreDB()
        {
            return RestoreFromStandardBackup(true);
        }

        /// <summary>
        /// Makes the saved database from the standard backup.
        /// </summary>
        public static bool CreateDB()
        {
            return RestoreFromStandardBackup(false);
        }

        public static bool UpdateDB()
        {
            return Analyzer.UpdateDB();
        }

        private static bool RestoreFromStandardBackup(bool replace)
        {
            string name = SavedConnectionSettings.GetCurrentSettings().DatabaseName;
            AppManager.WriteLog(string.Format("Start restoring database {0} from {1}...", name, StandardBackupPath));
            try
            {
                // The program's own pooled connections would keep the database in use.
                SqlConnection.ClearAllPools();
                using (var connection = SQLServerManager.OpenConnection(false))
                {
                    // Each file of the backup goes to the server's default folder for its type,
                    // under the database's name.
                    var files = new List<Tuple<string, bool>>();
                    using (var command = SQLServerManager.CreateCommand(connection, "RESTORE FILELISTONLY FROM DISK = @path",
                        new SqlParameter("@path", StandardBackupPath)))
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            files.Add(Tuple.Create((string)reader["LogicalName"], (string)reader["Type"] == "L"));
                    string dataPath, logPath;
                    using (var command = SQLServerManager.CreateCommand(connection,
                        "SELECT CAST(SERVERPROPERTY('InstanceDefaultDataPath') AS nvarchar(4000)), CAST(SERVERPROPERTY('InstanceDefaultLogPath') AS nvarchar(4000))"))
                    using (var reader = command.ExecuteReader())
                    {
                        reader.Read();
                        dataPath = reader.GetString(0);
                        logPath = reader.GetString(1);
                    }

                    var parameters = new List<SqlParameter>() { new SqlParameter("@name", name), new SqlParameter("@path", StandardBackupPath) };
                    for (int i = 0; i < files.Count; i++)
                    {
                        parameters.Add(new SqlParameter("@logical" + i, files[i].Item1));
                        parameters.Add(new SqlParameter("@physical" + i, Path.Combine(files[i].Item2 ? logPath : dataPath,
                            name + "_" + files[i].Item1 + (files[i].Item2 ? ".ldf" : ".mdf"))));
                    }
                    string sql = (replace ? "IF DB_ID(@name) IS NOT NULL BEGIN DECLARE @single nvarchar(max) = N'ALTER DATABASE ' + QUOTENAME(@name) + N' SET SINGLE_USER WITH ROLLBACK IMMEDIATE'; EXEC(@single) END; " : "")
                        + "RESTORE DATABASE @name FROM DISK = @path WITH " + (replace ? "REPLACE, " : "")
                        + string.Join(", ", files.Select((f, i) => string.Format("MOVE @logical{0} TO @physical{0}", i)));
                    using (var command = SQLServerManager.CreateCommand(connection, sql, parameters.ToArray()))
                        command.ExecuteNonQuery();
                }
                AppManager.WriteLog("Database is restored.");
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in restoring database from standard backup!");
                return false;
            }
        }
    }
}
