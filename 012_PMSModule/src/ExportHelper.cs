/*
 * Fetches export and import package info for ships and compares export dates. The two loaders use
 * the current module ship, show any failure to the user and return null instead of throwing. The
 * date checks load the last export directly, with no error handling, and answer false when no
 * package exists.
 */
using BaseLib.Services;
using DBServices.UsualEntity;
using Shared;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace PMSModule
{
    public static class ExportHelper
    {
        /// <summary>
        /// Callers must expect null, both when no package exists and after an error has already
        /// been shown.
        /// </summary>
        public static ExportImportPackage LoadLastExportInfoForCurrentShip()
        {
            try
            {
                return ExportImportPackage.LoadLastExportInfo(Module.CurrentShipId);
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (System.Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Base, exc);
            }
            return null;
        }

        /// <summary>
        ///    Запрашивает цифрограмму последней импортированной записи.
        /// </summary>
        public static ExportImportPackage LoadLastImportInfo()
        {
            try
            {
                return ExportImportPackage.LoadLastImportInfo(Module.CurrentShipId);
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (System.Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Base, exc);
            }
            return null;
        }

        /// <summary>
        /// This passes null instead of a ship id and lets any load failure propagate. The
        /// comparison is strict, so an export dated exactly at date gives false.
        /// </summary>
        public static bool WasExportLaterThanTheDate(System.DateTime date)
        {
            ExportImportPackage eip = ExportImportPackage.LoadLastExportInfo(null);
            return eip is not null ? eip.CreateDate > date : false;
        }

        /// <summary>
        /// ship must not be null because ship.Id is read before the lookup.
        /// </summary>
        public static bool WasExportToShipLaterThanTheDate(System.DateTime date, Ship ship)
        {
            ExportImportPackage eip = ExportImportPackage.LoadLastExportInfo(ship.Id);
            return eip is not null ? eip.CreateDate > date : false;
        }
    }
}
