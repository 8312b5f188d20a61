/*
 * Static helpers that let the UI create, add, save, delete and detach PMS_Object records from
 * templates, and look them up. Most methods wrap one data call in try/catch. A UserMsgException
 * shows its own message, and any other exception is shown as an error of a category fixed per
 * method. The method then returns a fallback of false, null or an empty list instead of throwing.
 * Delete and free-from-template ask for confirmation first and show a progress form while they
 * run. GetObjectById differs: it only writes the failure to the log and shows nothing.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Windows;

using BaseLib;
using DBServices;
using DBServices.PMS;
using DBServices.EDM;
using PMSModule.ViewModels.Services.Directories;
using Shared;
using UIMessager;
using UIMessager.Forms;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
#endregion

namespace PMSModule
{
    internal class ObjectManager
    {
        #region Object manager methods
        public static PMS_Object CreateNewObj(PMS_Partition partition, PMS_Object parent, bool setDefaultValues = true)
        {
            #region Create new object and set therm field values
            // With a partition whose Id is 0, IdPartition becomes null. With no partition, the
            // parent's partition is used, so partition and parent must not both be null. The ship
            // comes from the parent, or from the current ship when there is no parent.
            PMS_Object newObj = new PMS_Object()
            {
                IdPartition = partition != null ? (partition.Id != 0 ? (int?)partition.Id : (int?)null) : parent.IdPartition,
                IdParent = parent != null ? (int?)parent.Id : (int?)null,
                IdShip = parent != null ? parent.IdShip : Module.CurrentShipId
            };

            // Passing false leaves IsCritical and IsSystem as the constructor left them.
            if (setDefaultValues)
            {
                newObj.IsCritical = false;
                newObj.IsSystem = false;
            }
            PMSModuleManager.SetChangeInfoForNewEntity(newObj);
            #endregion

            return newObj;
        }

        public static bool AddObj(PMS_Object obj)
        {
            try
            {
                obj.Add();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                UserMsg msg = new UserMsg();
                msg.Show(MsgError.BaseType.ApplicationError, ex);
            }

            return false;
        }

        public static bool AddObjCreatedByTempl(PMS_Object obj)
        {
            try
            {
                // Error handling is the same as in AddObj; only the stored call differs
                // (AddWithBranch instead of Add).
                obj.AddWithBranch();
                return true;

            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                UserMsg msg = new UserMsg();
                msg.Show(MsgError.BaseType.ApplicationError, ex);
            }
            return false;
        }

        public static bool FreeObjFromTempl(PMS_Object obj)
        {
            // Answering No returns false before any data call. The object's template name is
            // inserted into the prompt.
            if (MsgConfirm.Show(string.Format(PMSModule.Properties.ResourcesMsg.mConfirmFreeObjectFromTempl, obj.TemplateName)) == MessageBoxResult.No)
                return false;

            ProgressForm progressForm = new ProgressForm();
            try
            {
                progressForm.Show();
                // The change runs on a new instance loaded by obj.Id, while the template comes
                // from the passed obj. UpdateChangeInfo is handed over as a callback.
                PMS_Object obj2 = new PMS_Object(obj.Id);
                obj2.FreeObjectFromTempl(obj.TObject.CurrentTemplate, PMSModuleManager.UpdateChangeInfo);
                progressForm.Close();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                UserMsg msg = new UserMsg();
                msg.Show(MsgError.BaseType.CriticalError, ex);
            }
            // This Close covers every caught failure; the success path closes the form before
            // returning.
            progressForm.Close();
            return false;
        }

        public static bool SaveObj(PMS_Object obj, out bool WasSaved)
        {
            // The return value reports only that no exception escaped, while WasSaved carries
            // Save's own result. If Save returns false, the method returns true with WasSaved
            // false.
            WasSaved = false;
            // This runs outside the try, so a failure here propagates to the caller, and the
            // change info is stamped even if the save later fails.
            PMSModuleManager.UpdateChangeInfo(obj);
            try
            {
                WasSaved = obj.Save();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                UserMsg msg = new UserMsg();
                msg.Show(MsgError.BaseType.CriticalError, ex);
            }

            return false;
        }

        public static bool DeleteObj(PMS_Object obj)
        {
            if (MsgConfirm.Show(PMSModule.Properties.ResourcesMsg.mConfirmDelObject) == MessageBoxResult.No)
                return false;

            ProgressForm progressForm = new ProgressForm();
            try
            {
                progressForm.Show();
                // CreateRemovingCommandIfRequired is passed as a callback for Delete to use.
                obj.Delete(PMSModuleManager.CreateRemovingCommandIfRequired);
                progressForm.Close();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                UserMsg msg = new UserMsg();
                msg.Show(MsgError.BaseType.ApplicationError, ex);
            }
            progressForm.Close();
            return false;
        }

        public static List<PMS_Object> GetObjectsLinkedToSpareForShip(int? shipId, int spareLibId)
        {
            try
            {
                return PMS_Object.GetObjectsLinkedToSpareForShip(shipId, spareLibId);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                UserMsg msg = new UserMsg();
                msg.Show(MsgError.BaseType.DataBaseError, ex);
            }

            // On failure an empty list is returned, so callers can enumerate without a null check.
            return new List<PMS_Object>();
        }

        public static PMS_Object GetObjectByRef(PMS_Object_Spare objSapreRef)
        {
            try
            {
                // Loads the object that owns the spare reference; null is returned if loading
                // fails.
                return new PMS_Object(objSapreRef.IdSpareOwner);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                UserMsg msg = new UserMsg();
                msg.Show(MsgError.BaseType.DataBaseError, ex);
            }

            return null;
        }

        public static List<int> GetChildrenIdList(int objId, bool onlyConfirm)
        {
            try
            {
                return PMS_Object.GetChildrenIdList(objId, onlyConfirm);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                UserMsg msg = new UserMsg();
                msg.Show(MsgError.BaseType.DataBaseError, ex);
            }

            // Unlike GetObjectsLinkedToSpareForShip, failure yields null here, so callers must
            // check for it.
            return null;
        }

        public static bool IsObjectExistAndConfirmAndAvailable(int objId)
        {
            try
            {
                PMS_Object obj = PMS_Object.GetObjectIfExistAndConfirm(objId);
                // An object with no partition counts as available once it exists and is confirmed.
                // With a partition, that partition must also exist and be available; for example,
                // IdPartition 5 with partition 5 unavailable gives false.
                return obj != null && (!obj.IdPartition.HasValue || PartitionService.IsPartitionExistAndAvailable(obj.IdPartition.Value));
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                UserMsg msg = new UserMsg();
                msg.Show(MsgError.BaseType.DataBaseError, ex);
            }
            return false;
        }

        public static PMS_Object GetObjectById(int objId)
        {
            try
            {
                return new PMS_Object(objId);
            }
            catch (Exception ex)
            {
                // Only logged, with no dialog, so a missing id silently yields null.
                AppManager.WriteLog(ex, $"Object with id={objId} not found!");
            }

            return null;
        }
        #endregion
    }
}
