/*
 * Reads PMS job types from the database and turns them into a selectable item collection for UI
 * lists, showing failures to the user rather than throwing.
 */
using System.Collections.Generic; 
using ViewModelBaseSolutions.Services;


namespace PMSModule.ViewModels.Services.Directories
{
    class JobTypeService : TService<UI.Directories.UI_JobType>
    {
 
        #region GetAll

        /// <summary>
        /// Get PMS Job Type List
        /// </summary>
        public static List<DBServices.PMS.PMS_JobType> GetAll()
        {
            try
            {
                return DBServices.PMS.PMS_JobType.GetAll();
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            { e.Show(); }
            catch (System.Exception e)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Error, e); }

            // Reached only after an exception has been shown to the user.
            return null;
        }

        public static List<global::UI.UI_Item<UI.Directories.UI_JobType>> GetJobType_UIItems_WithNonSelectAndAllItem()
        {
            var list = GetAll();
            var newList = ViewModelBaseSolutions.UIEntityHelper.UIEntityListConvertor.
                Convert<DBServices.PMS.PMS_JobType, UI.Directories.UI_JobType>(list);

            // The two true flags are passed to UI_ItemCollection as they stand; the collection is
            // returned as the declared list type.
            return new global::UI.UI_ItemCollection<UI.Directories.UI_JobType>(newList, true, true);
        }
        #endregion
    }
}
