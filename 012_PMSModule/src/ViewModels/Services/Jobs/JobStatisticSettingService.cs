/*
 * Loads the stored job-statistics setting for the UI, either editable or read-only, and loads its
 * change info. The two Get methods wrap PMS_JobStatisticSetting in UI_JobStatisticSetting. All
 * three methods share one error pattern: they show the failure to the user, then return null or
 * false.
 */
using DBServices.PMS.Job;
using PMSModule.UI.Job;
using System;
using static UIMessager.Services.Message.MsgError;
using UIMessager.Services.UserMsgManager;
using ViewModelBaseSolutions.Services;

namespace PMSModule.ViewModels.Services.Jobs
{
    /// <summary>
    /// Работа с настройками статистики выполнения работ в UI
    /// </summary>
    internal class JobStatisticSettingService : TService<UI_JobStatisticSetting>
    {
        /// <summary>
        /// Получить для редактирования
        /// </summary>
        public UI_JobStatisticSetting GetForEdit()
        {
            try
            {
                // readOnly: false is the only difference from GetForReadOnly. When nothing is
                // stored, a UI object from the parameterless constructor is returned, so callers
                // get null only after an error.
                PMS_JobStatisticSetting setting = PMS_JobStatisticSetting.Get(readOnly: false);

                if (setting != null)
                {
                    return new UI_JobStatisticSetting(setting);
                }
                else
                {
                    return new UI_JobStatisticSetting();
                }
            }
            catch (UserMsgException ex)
            {
                // UserMsgException shows its own message, while any other exception is shown
                // through UserMsg as an error.
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(BaseType.Error, ex, true);
            }

            // Null means the error has already been shown, so callers must check for it before
            // using the result.
            return null;
        }

        /// <summary>
        /// Получить для показа
        /// </summary>
        public UI_JobStatisticSetting GetForReadOnly()
        {
            try
            {
                // The same flow as GetForEdit, with readOnly: true passed to Get.
                PMS_JobStatisticSetting setting = PMS_JobStatisticSetting.Get(readOnly: true);

                if (setting != null)
                {
                    return new UI_JobStatisticSetting(setting);
                }
                else
                {
                    return new UI_JobStatisticSetting();
                }
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(BaseType.Error, ex, true);
            }

            return null;
        }

        /// <summary>
        /// Загрузить информацию об изменении
        /// </summary>
        public bool LoadChangeInfo(UI_JobStatisticSetting setting)
        {
            try
            {
                // False means loading failed and the user has already seen the error, so the
                // setting may then lack its change info.
                setting.LoadChangeInfo();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(BaseType.Error, ex, true);
            }

            return false;
        }
    }
}
