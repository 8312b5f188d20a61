using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices;
using DBSettings.Updating.Migration;

namespace DBSettings.Services
{
    /// <summary>
    /// Checks the saved database against the running program, brings it up to the program with
    /// the schema steps and data corrections that Module was handed, and then shows or hides the
    /// main window's content.
    /// </summary>
    public static class Analyzer
    {
        public static DBUpdaterInfo DBUpdaterInfo { get; private set; }

        internal static event Action DBUpdaterInfoChanged;

        /// <summary>
        /// confirmIfExchangeIsRunning may refuse the analysis while data is exchanged;
        /// databaseChanged stops the exchange and either agrees at once or later calls the action
        /// it is given; clearSettings then drops what was read from the old database. Each may be
        /// null.
        /// </summary>
        public static void AnalyzeAll(Action clearSettings, Func<bool> confirmIfExchangeIsRunning, Func<Action, bool> databaseChanged)
        {
            if (confirmIfExchangeIsRunning != null && !confirmIfExchangeIsRunning())
                return;
            Action analyze = () =>
            {
                if (clearSettings != null)
                    clearSettings();
                Analyze();
            };
            if (databaseChanged != null && !databaseChanged(analyze))
                return;
            analyze();
        }

        private static void Analyze()
        {
            DBUpdatedState state;
            var dbState = CheckAndUpdate(out state);
            DBUpdaterInfo = new DBUpdaterInfo() { DBUpdatedState = state };
            if (DBUpdaterInfoChanged != null)
                DBUpdaterInfoChanged();

            // A database that can't be read or doesn't fit the program shows its state and the update.
            if (dbState != DBStates.DBVersionActual)
                Module.HideContent?.Invoke(false, false);
            // Stopped work hides the content too, while the menu can still continue it.
            else if (DatabaseBlockManager.IsWorkStopped())
                Module.HideContent?.Invoke(true, true);
            else
            {
                Module.ShowContent?.Invoke();
                Module.ContinueShipRecovering?.Invoke(DatabaseBlockManager.IsBlockedBySomeOperation);
            }
        }

        /// <summary>
        /// Brings the saved database up to the program when it is behind; true when it then fits.
        /// </summary>
        internal static bool UpdateDB()
        {
            DBUpdatedState state;
            return CheckAndUpdate(out state) == DBStates.DBVersionActual;
        }

        /// <summary>
        /// The database's state against the program, once it is updated where it is behind or its
        /// last update broke off; None when it can't be read.
        /// </summary>
        private static DBStates CheckAndUpdate(out DBUpdatedState state)
        {
            state = LoadState();
            if (state == null)
                return DBStates.None;
            var dbState = state.CheckDBState(AppManager.CommonInfo);
            if (dbState == DBStates.DBVersionOldForProg || dbState == DBStates.DBUpdateFailed)
                dbState = Update(state);
            return dbState;
        }

        private static DBUpdatedState LoadState()
        {
            try
            {
                return DBUpdatedState.Load();
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in reading database state!");
                return null;
            }
        }

        /// <summary>
        /// Runs the schema steps above the database's version, then the corrections above its last
        /// one, recording each as it ends, and stamps the database with this program. Another
        /// operation holding the database leaves it as it is.
        /// </summary>
        private static DBStates Update(DBUpdatedState state)
        {
            if (!DatabaseBlockManager.BlockDatabaseForUpdating())
            {
                AppManager.WriteLog("Database is not updated, because it is blocked by other operation!");
                return state.DBState;
            }
            try
            {
                state.DBUpdatesProgramWorkStatus = false;
                state.DBUpdatesDate = DateTime.Now;
                SaveState(state);

                using (var connection = SQLServerManager.OpenConnection(true))
                    foreach (var migration in GetMigrationsToRun(Module.GetDBMigrations(), state.DBVersion))
                    {
                        AppManager.WriteLog(string.Format("Updating database to version {0}...", migration.DBVersion));
                        migration.Run(sql =>
                        {
                            using (var command = SQLServerManager.CreateCommand(connection, sql))
                                command.ExecuteNonQuery();
                        });
                        state.DBVersion = migration.DBVersion;
                        SaveState(state);
                    }

                foreach (var correction in GetCorrectionsToRun(Module.GetCorrectionMigrations(), state.UpdatesPackageNum))
                {
                    AppManager.WriteLog(string.Format("Correcting database data, correction {0}...", correction.CorrectionVersion));
                    correction.Run();
                    state.UpdatesPackageNum = correction.CorrectionVersion;
                    SaveState(state);
                }

                state.ProgramModule = AppManager.CommonInfo.Module;
                state.ProgramVersion = AppManager.CommonInfo.Version;
                state.DBUpdatesProgramWorkStatus = true;
                state.DBUpdatesDate = DateTime.Now;
                SaveState(state);
                AppManager.WriteLog("Database is updated.");
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in updating database!");
            }
            finally
            {
                DatabaseBlockManager.UnBlockDatabaseForUpdating();
            }
            return state.CheckDBState(AppManager.CommonInfo);
        }

        private static void SaveState(DBUpdatedState state)
        {
            if (!state.Save())
                throw new Exception("Database updating state is not saved!");
        }

        /// <summary>
        /// The schema steps above dbVersion, lowest version first.
        /// </summary>
        internal static List<DBVersionMigration> GetMigrationsToRun(IEnumerable<DBVersionMigration> migrations, int dbVersion)
        {
            return migrations.Where(m => m.DBVersion > dbVersion).OrderBy(m => m.DBVersion).ToList();
        }

        /// <summary>
        /// The data corrections above the last one run, lowest first.
        /// </summary>
        internal static List<CorrectionVersionMigration> GetCorrectionsToRun(IEnumerable<CorrectionVersionMigration> corrections, int lastCorrectionVersion)
        {
            return corrections.Where(c => c.CorrectionVersion > lastCorrectionVersion).OrderBy(c => c.CorrectionVersion).ToList();
        }
    }
}
