/*
 * Loads and checks UI_SmsPartition records the way PartitionService handles UI_Partition, but
 * without a document-type filter. Every method catches its own errors and shows them,
 * UserMsgException through its own Show and anything else as a critical UserMsg. It then returns
 * null or false instead.
 */
using System;
using System.Collections.Generic;
using DBServices.DMS;
using DMSModule.Services;
using DMSModule.UI.SMS;
using UI;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using ViewModelBaseSolutions.Services;
using ViewModelBaseSolutions.UIEntityHelper;

namespace DMSModule.ViewModels.Services.SMS
{
    internal class SmsPartitionService : TService<UI_SmsPartition>
    {
        public List<UI_SmsPartition> GetAll()
        {
            try
            {
                var bdparts = DMS_SmsPartition.GetAll();
                return UIEntityListConvertor.Convert<DMS_SmsPartition, UI_SmsPartition>(bdparts);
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

        public List<UI_Item<UI_SmsPartition>> GetAll_Items()
        {
            // Null from GetAll means a failed load already reported, so it is passed on instead of
            // building an empty collection.
            var list = GetAll();
            return list == null ? null : new UI_ItemCollection<UI_SmsPartition>(list, true);
        }

        public UI_SmsPartition GetById(int id)
        {
            try
            {
                // Any exception from the DMS_SmsPartition constructor is caught below and yields
                // null, so an unloadable id returns null rather than throwing.
                return new UI_SmsPartition(new DMS_SmsPartition(id));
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

        public bool IsExistPartitionWithSameNumber(UI_SmsPartition partition)
        {
            try
            {
                // False is also the answer after a failed check, so it cannot be told apart from
                // no duplicate.
                return UI_SmsPartition.IsExistPartitionWithSameNumber(partition);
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

        public bool? CheckAnyDocumentsInPartition(UI_SmsPartition partition)
        {
            try
            {
                // The question goes to UI_SmsDocument, not UI_SmsPartition; null means the check
                // threw, while true or false is its real answer.
                return UI_SmsDocument.IsAnyExistInPartition(partition);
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
