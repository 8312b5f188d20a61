/*
 * Loads and checks UI_Partition records for the view models, turning DMS_Partition data into UI
 * entities. Every method wraps one data call in the same way. A UserMsgException shows its own
 * message, and any other exception is shown as a critical UserMsg. The method then returns a
 * fallback (null, false or a null bool?) instead of throwing, so callers must check what they get
 * back.
 */
using System;
using System.Collections.Generic;
using DBServices.DMS;
using DMSModule.Services;
using DMSModule.UI.DMS;
using UI;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;

namespace DMSModule.ViewModels.Services.DMS
{
    internal class PartitionService : TService<UI_Partition>
    {
        public List<UI_Partition> GetByDocumentType(TypeDocumentation type)
        {
            try
            {
                // The flag given to DMS_Partition.GetAll is true only for
                // TypeDocumentation.VesselDocuments; every other type passes false.
                var bdparts = DMS_Partition.GetAll(type == TypeDocumentation.VesselDocuments);
                return UIEntityListConvertor.Convert<DMS_Partition, UI_Partition>(bdparts);
            }
            catch (UserMsgException f)
            {
                f.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Critical, e, true);
            }

            return null;
        }

        public List<UI_Item<UI_Partition>> GetByDocumentType_Items(TypeDocumentation type)
        {
            // A null list here means the load failed and its error was already shown, so null is
            // passed on rather than wrapped.
            var list = GetByDocumentType(type);
            return list == null ? null : new UI_ItemCollection<UI_Partition>(list, true);
        }

        public UI_Partition GetById(int id)
        {
            try
            {
                return new UI_Partition(new DMS_Partition(id));
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Critical, e, true);
            }

            return null;
        }

        public bool IsExistPartitionWithSameNumber(UI_Partition partition)
        {
            try
            {
                // On failure this returns false, the same value as for no duplicate number, after
                // the error has been shown.
                return UI_Partition.IsExistPartitionWithSameNumber(partition);
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Critical, e, true);
            }

            return false;
        }

        public bool? CheckAnyDocumentsInPartition(UI_Partition partition)
        {
            try
            {
                // The nullable result keeps three outcomes apart: true or false from the check,
                // and null when the check threw.
                return UI_DocumentTitle.IsAnyExistInPartition(partition);
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(UIMessager.Services.Message.MsgError.BaseType.Critical, e, true);
            }

            return null;
        }
    }
}
