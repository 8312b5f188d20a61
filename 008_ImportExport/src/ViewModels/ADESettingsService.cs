/*
 * Loads ADESettings from the database in three ways. The system-admin wrapper and the internal raw
 * getter show any failure to the user and return null. The admin wrapper only logs failures. It
 * can retry once after a pause and returns null if the retry also fails.
 */
using System;
using ImportExport.Services;
using ViewModelBaseSolutions.Services;

namespace ImportExport.ViewModels
{
    public class ADESettingsService : TService<UI.UI_ADESettings>
    {
        public UI.UI_ADESettingsForSysAdmin GetForSysAdmin(bool readOnly)
        {
            try
            {
                DBServices.ADESettings adeSettings = DBServices.ADESettings.Get(readOnly);
                return new UI.UI_ADESettingsForSysAdmin(adeSettings);
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                UserMsg userMsg = new UserMsg();
                userMsg.Show(UIMessager.Services.Message.MsgError.BaseType.Error, ex, true);
                return null;
            }
        }

        /// <summary>
        /// Errors are logged, never shown to the user. With tryToWakeUp a single second attempt
        /// follows a five-second pause. Callers must handle a null result.
        /// </summary>
        public UI.UI_ADESettingsForAdmin GetForAdmin(bool readOnly, bool tryToWakeUp)
        {
            try
            {
                DBServices.ADESettings adeSettings = DBServices.ADESettings.Get(readOnly);
                return new UI.UI_ADESettingsForAdmin(adeSettings);
            }
            catch(Exception ex)
            {
                BaseLib.AppManager.WriteLog(ex, "The first try to GetForAdmin was failed!");

                if (tryToWakeUp)
                {
                    System.Threading.Thread.Sleep(5000);
                    try
                    {
                        DBServices.ADESettings adeSettings = DBServices.ADESettings.Get(readOnly);
                        return new UI.UI_ADESettingsForAdmin(adeSettings);
                    }
                    catch (Exception innerEx)
                    {
                        BaseLib.AppManager.WriteLog(innerEx, "The second try to GetForAdmin was failed!");
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Returns the raw settings object, not a UI wrapper, and uses the same error display as
        /// GetForSysAdmin.
        /// </summary>
        internal DBServices.ADESettings Get(bool readOnly)
        {
            try
            {
                DBServices.ADESettings adeSettings = DBServices.ADESettings.Get(readOnly);
                return adeSettings;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                UserMsg userMsg = new UserMsg();
                userMsg.Show(UIMessager.Services.Message.MsgError.BaseType.Error, ex, true);
                return null;
            }
        }
    }
}
