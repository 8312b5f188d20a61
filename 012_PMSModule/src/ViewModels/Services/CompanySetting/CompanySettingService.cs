/*
 * Wraps the company setting entity and its logo file for the view models. Each public method runs
 * one call inside a try, shows any failure to the user, and returns null or false instead of
 * letting the exception escape. Get builds the UI object. Save, Add and LoadFileData hand the work
 * to that object or its logo.
 */
using System;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper.Files;
using UIEntities = PMSModule.UI.CompanySettings;
using DBEntity = DBServices.PMS;
using PMSModule.UI.CompanySettings;
using DBServices.PMS;
using ViewModelBaseSolutions.UIEntityHelper;

namespace PMSModule.ViewModels.Services.CompanySetting
{
    class CompanySettingService : ViewModelBaseSolutions.Services.TService<PMSModule.UI.CompanySettings.UI_CompanySetting>
    {
        #region GetSetting
        public UI_CompanySetting Get(bool readOnly = false)
        {
            try
            {
                // Three outcomes: a wrapped entity, an empty UI_CompanySetting when none is
                // stored, or null after an error has been shown.
                var entity = DBEntity.PMS_CompanySetting.Get(readOnly);
                if (entity != null)
                {
                    var setting = new UI_CompanySetting(entity);

                    // Logo file data is loaded only for editable reads; read-only callers get the
                    // setting without it.
                    if (!readOnly)
                    {
                        if (setting.Logo != null)
                            setting.Logo.LoadFileData();
                    }

                    return setting;
                }

                return new UI_CompanySetting();
            }   
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            { e.Show(); }
            catch (Exception e)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Error, e); }

            return null;
        }
        #endregion

        #region Save
        public bool Save(UI_CompanySetting setting, UI_File<PMS_CompanySettingLogoFileInfo> Logo,
            UI_File<PMS_CompanySettingLogoFileInfo> LogoForDel, out bool wasChanged)
        {
            // Assigned before the try, so the out parameter holds false whenever an exception is
            // caught.
            wasChanged = false;
    
            try
            {
                // A true result means only that no exception occurred; wasChanged carries what
                // setting.Save reported.
                wasChanged = setting.Save(Logo, LogoForDel);
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            { e.Show(); }
            catch (Exception e)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.Type.Save, e); }

            return false;
        }

        public bool Add(UI_CompanySetting setting, UI_File<PMS_CompanySettingLogoFileInfo> Logo)
        {
            try
            { 
                setting.Add(Logo);
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            { e.Show(); }
            catch (Exception e)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.Type.Save, e); }

            return false;
        }

        /// <summary>
        /// Static, so a setting read with readOnly true can have its logo data loaded later. Errors
        /// here are shown as generic errors, while Save and Add report them as save errors.
        /// </summary>
        public static bool LoadFileData(UI_CompanySetting setting)
        {
            try
            {
                setting.Logo.LoadFileData();
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            { e.Show(); }
            catch (Exception e)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Error, e); }

            return false;
        }
        #endregion
    }
}
