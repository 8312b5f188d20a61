/*
 * Wraps the BlockData calls that mark the database as busy with an export or an import, and turns
 * any exception into a log entry. The check and set methods return false when BlockData throws, so
 * to a caller an error looks the same as a refusal. The end methods return nothing, so a failed
 * release shows up only in the log. Each Block method has a matching UnBlock method, which calls
 * the matching end method on BlockData.
 */
namespace BaseApplicationClasses.Helpers
{
    using System;

    using BaseLib;

    using DBServices;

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
            // Reached only after BlockData threw, because a normal result is returned from inside
            // the try.
            return false;
        }

        /// <summary>
        /// Сообщает, что начался экспорт.
        /// </summary>
        public static bool BlockDatabaseForExporting()
        {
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
            // The exception is logged and swallowed, so this method never throws to its caller.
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
            // As with export, a failed check reads as "import not allowed".
            return false;
        }

        /// <summary>
        /// Сообщает, что начался импорт.
        /// </summary>
        public static bool BlockDatabaseForImporting()
        {
            try { return BlockData.SetImporting(); }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in SetImporting!");
            }
            // False here means the import flag may not have been set, so the caller should not go
            // ahead as if it held the database.
            return false;
        }

        /// <summary>
        /// Сообщает, что импорт закончился.
        /// </summary>
        public static void UnBlockDatabaseForImporting()
        {
            try { BlockData.SetEndImporting(); }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in SetEndImporting!");
            }
        }
    }
}
