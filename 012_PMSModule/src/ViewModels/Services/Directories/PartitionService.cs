/*
 * Limits PMS partitions to those the current user may see. If the user's PMSAccess lacks access to
 * all partitions, that user's partition list is refreshed and used; otherwise partitions come
 * straight from the database. GetPartitionIfAvailable applies the same rule to a single id, and
 * the UI-item and existence helpers build on these two lookups. Errors are shown to the user and
 * yield null, which the existence check reads as false.
 */
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using ViewModelBaseSolutions.Services;
using UIDirectories = PMSModule.UI.Directories;

namespace PMSModule.ViewModels.Services.Directories
{
    class PartitionService : ViewModelBaseSolutions.Services.TService<UIDirectories.UI_Partition>
    {
        #region GetAvailablePartitions
        public static List<DBServices.PMS.PMS_Partition> GetAvailablePartitions()
        {
            try
            {
                var list = new List<DBServices.PMS.PMS_Partition>();
                // GetAvailableForUserPartitions(true) is called each time before UserPartitions is
                // read, so the list reflects that call rather than an earlier one.
                if ((AppManager.CurrentUser as Shared.User.UI_User).PMSAccess.AccessToAllPartitions == false)
                {
                    (AppManager.CurrentUser as Shared.User.UI_User).PMSAccess.GetAvailableForUserPartitions(true);
                    foreach (var item in (AppManager.CurrentUser as Shared.User.UI_User).PMSAccess.UserPartitions) list.Add(item.Partition);
                }
                else
                {
                    // Replaces the empty list created above with every partition from the
                    // database.
                    list = DBServices.PMS.PMS_Partition.GetAll();
                }

                return list;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            { e.Show(); }
            catch (System.Exception e)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Error, e); }

            return null;
        }
        #endregion

        #region GetPartitionIfAvailable
        public static DBServices.PMS.PMS_Partition GetPartitionIfAvailable(int idPartition)
        {
            try
            {
                DBServices.PMS.PMS_Partition department = null;
                if ((AppManager.CurrentUser as Shared.User.UI_User).PMSAccess.AccessToAllPartitions == false)
                {
                    (AppManager.CurrentUser as Shared.User.UI_User).PMSAccess.GetAvailableForUserPartitions(true);
                    // Only the user's own partitions are searched. For example, with idPartition 5
                    // and user partitions 2 and 3, the result is null even if partition 5 exists
                    // in the database.
                    var user_department = (AppManager.CurrentUser as Shared.User.UI_User).PMSAccess.UserPartitions.Where(item => item.Partition.Id == idPartition).FirstOrDefault();
                    if (user_department != null) department = user_department.Partition;
                }
                else
                {
                    // Loads just the one id and takes the first result, which gives null when no
                    // partition has that id.
                    department = DBServices.PMS.PMS_Partition.GetAll(new List<int>() { idPartition }).FirstOrDefault();
                }

                return department;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            { e.Show(); }
            catch (System.Exception e)
            { new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Error, e); }

            return null;
        }
        #endregion

        #region GetUIPartitionsCollection_WithAllItems
        /// <summary>
        /// Returns Partitions from DB. Added All items
        /// </summary>
        public static List<global::UI.UI_Item<UIDirectories.UI_Partition>> GetPartitions_UIItems_WithNonSelectAndAllItem()
        {
            // Uses the same access filter, so a restricted user sees only their own partitions in
            // the list.
            var list = GetAvailablePartitions();
            global::UI.UI_ItemCollection<UIDirectories.UI_Partition> ui_list = null;

            var newList = ViewModelBaseSolutions.UIEntityHelper.UIEntityListConvertor.
                Convert<DBServices.PMS.PMS_Partition, UIDirectories.UI_Partition>(list);

            ui_list = new global::UI.UI_ItemCollection<UIDirectories.UI_Partition>(newList, true, true);

            return ui_list;
        }
        #endregion

        #region IsPartitionExistAndAvailable

        public static bool IsPartitionExistAndAvailable(int idPartition)
        {
            // False when the partition is missing, when it is not available to the user, and when
            // the lookup failed, since every failure path returns null.
            return GetPartitionIfAvailable(idPartition) != null;
        }

        #endregion
    }
}
