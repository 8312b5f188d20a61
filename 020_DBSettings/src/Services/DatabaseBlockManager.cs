namespace DBSettings.Services
{
    using System;

    using BaseLib;

    using DBServices;

    /// <summary>
    /// Thin wrappers over BlockData that turn any exception into a log entry and a negative result,
    /// so callers treat a failed check as "blocked".
    /// </summary>
    public class DatabaseBlockManager
    {
        /// <summary>
        /// Проверяет, можно ли начать экспорт.
        /// </summary>
        public static bool CanStartExport()
        {
            try { return BlockData.CanStartExport(); }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in checking if is exporting!");
            }
            return false;
        }

        /// <summary>
        /// Сообщает, что начался экспорт.
        /// </summary>
        public static bool BlockDatabaseForExporting()
        {
            // Returns false on exception, so the caller must not start exporting and must not
            // unblock.
            try { return BlockData.SetExporting(); }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in SetExporting!");
            }
            return false;
        }

        /// <summary>
        /// Сообщает, что экспорт закончился.
        /// </summary>
        public static void UnBlockDatabaseForExporting()
        {
            // Exceptions are only logged; a failed unblock can leave the database marked as
            // exporting.
            try { BlockData.SetEndExporting(); }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in SetEndExporting!");
            }
        }

        /// <summary>
        /// Проверяет, можно ли начать импорт.
        /// </summary>
        public static bool CanStartImport()
        {
            try { return BlockData.CanStartImport(); }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in checking if is importing!");
            }
            return false;
        }

        /// <summary>
        /// Сообщает, что начался импорт.
        /// </summary>
        public static bool BlockDatabaseForImporting()
        {
            // Returns false on exception, so the caller must not start importing.
            try { return BlockData.SetImporting(); }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in SetImporting!");
            }
            return false;
        }

        /// <summary>
        /// Сообщает, что импорт закончился.
        /// </summary>
        public static void UnBlockDatabaseForImporting()
        {
            // Exceptions are only logged; a failed unblock can leave the database marked as
            // importing.
            try { BlockData.SetEndImporting(); }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in SetEndImporting!");
            }
        }

        /// <summary>
        /// Blocks the database for updating; false when another operation holds it.
        /// </summary>
        public static bool BlockDatabaseForUpdating()
        {
            try { return BlockData.SetUpdating(); }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in SetUpdating!");
            }
            return false;
        }

        /// <summary>
        /// Reports that updating has ended.
        /// </summary>
        public static void UnBlockDatabaseForUpdating()
        {
            try { BlockData.SetEndUpdating(); }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in SetEndUpdating!");
            }
        }

        /// <summary>
        /// True while updating, export or import holds the database, or when that can't be read.
        /// </summary>
        public static bool IsBlockedBySomeOperation()
        {
            try { return BlockData.GetCurrentOpertion() != BlockData.ParallelOperationType.None; }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in checking if database is blocked!");
            }
            return true;
        }

        /// <summary>
        /// True while work with the database is stopped for every user.
        /// </summary>
        public static bool IsWorkStopped()
        {
            try { return new BlockData().IsWorkStopped; }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in checking if work is stopped!");
            }
            return false;
        }

        /// <summary>
        /// Stops or continues work with the database for every user; false when it isn't stored.
        /// </summary>
        public static bool SetIsWorkStoppedValue(bool value)
        {
            try
            {
                BlockData.SetIsWorkStoppedValue(value);
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in SetIsWorkStoppedValue!");
            }
            return false;
        }
    }
}
