using System;
using System.Collections.Generic;
using DBSettings.Updating.Migration;

namespace DBSettings
{
    /// <summary>
    /// What the program hands this module at its start: how the main window shows and hides its
    /// content, the schema steps and data corrections, and the view that continues a ship's
    /// recovery.
    /// </summary>
    public class Module
    {
        /// <summary>
        /// (DBIsReady, dBVersionIsActual), as MainWindowBase.HideContent takes them.
        /// </summary>
        internal static Action<bool, bool> HideContent;
        internal static Action ShowContent;
        internal static Func<List<DBVersionMigration>> GetDBMigrations;
        internal static Func<List<CorrectionVersionMigration>> GetCorrectionMigrations;
        /// <summary>
        /// Takes the check whether some operation blocks the database.
        /// </summary>
        internal static Action<Func<bool>> ContinueShipRecovering;

        public static void InitializeReloadMethod(Action<bool, bool> hideContent, Action showContent,
            Func<List<DBVersionMigration>> getDBMigrations, Func<List<CorrectionVersionMigration>> getCorrectionMigrations,
            Action<Func<bool>> continueShipRecovering)
        {
            HideContent = hideContent;
            ShowContent = showContent;
            GetDBMigrations = getDBMigrations;
            GetCorrectionMigrations = getCorrectionMigrations;
            ContinueShipRecovering = continueShipRecovering;
        }
    }
}
