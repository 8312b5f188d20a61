/*
 * Builds inventory records for job planning, loads a store item's inventory history for a period,
 * and runs reception or consumption on a record. The reserve overloads delegate to the
 * isConsumption overload with true and then attach reserve data. Most methods catch every
 * exception, show it through UserMsg and return null or false, so the caller never sees the
 * exception. Reception and consumption errors are shown as Critical, while lookup errors use Base.
 */
using BaseLib.AdditionalTypes;
using DBServices.PMS;
using PMSModule.UIEntities;
using System.Collections.ObjectModel;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace PMSModule
{
    class StoreInventoryManager
    {
        
        #region Создание записей об инвентаризации для планирования заданий
        public static PMS_StoreInventoryRecord CreateStoreInventoryRecord(PMS_StoreItem storeItem, IStoreReserve? useReserve)
        {
            // This always creates a consumption record. The ship comes from the reserve, so a null
            // reserve leaves IdShip, Note and StoreReserve null.
            PMS_StoreInventoryRecord record = CreateStoreInventoryRecord(storeItem, true);
            record.IdShip = useReserve?.IdShip;
            record.Note = useReserve?.Description;
            record.StoreReserve = useReserve;
            return record;

        }

        public static PMS_StoreInventoryRecord CreateStoreInventoryRecord(PMS_StoreItem storeItem, IStoreReserve? useReserve, PMS_Job? job)
        {
            // This differs from the overload above only in taking IdShip from the job. When the
            // job is null, IdShip stays null even if the reserve has a ship.
            PMS_StoreInventoryRecord record = CreateStoreInventoryRecord(storeItem, true);
            record.IdShip = job?.IdShip;
            record.Note = useReserve?.Description;
            record.StoreReserve = useReserve;
            return record;
        }

        public static PMS_StoreInventoryRecord CreateStoreInventoryRecord(PMS_StoreItem storeItem, bool isConsumption)
        {
            // The date is always today, whatever the job or plan date.
            PMS_StoreInventoryRecord record = new()
            {
                IdStoreItem = storeItem.Id,
                StoreItem = storeItem,
                Date = System.DateTime.Today,
                IsConsumption = isConsumption
            };

            // Change info is stamped here, but the record is only built and not saved by this
            // method.
            PMSModuleManager.SetChangeInfoForNewEntity(record);

            return record;
        }

        #endregion

        #region Получение записей об инвентаризации

        public static ObservableCollection<PMS_StoreInventoryRecord> GetHistoryForStoreItemByPeriod(PMS_StoreItem storeItem, Period period)
        {
            try
            {
                // If a period bound is unset, .Value throws. That exception lands in the general
                // catch, is shown, and null is returned.
                return PMS_StoreInventoryRecord.GetForStoreItemByPeriod(storeItem, period.DateFrom.Value, period.DateTo.Value, false);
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

        public static ObservableCollection<UI_StoreInventoryRecord> GetUIHistoryForStoreItemByPeriod(PMS_StoreItem storeItem, Period period)
        {
            // Null means the error was already shown, so null is passed on rather than an empty
            // collection.
            ObservableCollection<PMS_StoreInventoryRecord>? records = GetHistoryForStoreItemByPeriod(storeItem, period);
            if (records is null)
                return null;

            ObservableCollection<UI_StoreInventoryRecord> result = new();
            foreach (PMS_StoreInventoryRecord item in records)
                result.Add(new UI_StoreInventoryRecord(item));

            return result;
        }

        public static ObservableCollection<UI_ReserveForJobPlan>? GetSparesForUsingJobPlan(
            ObservableCollection<UI_ReserveForJobPlan> checkedUseStoreItems,
              UI_Job job, UI_JobPlan? jobPlan = null)
        {
            try
            {
                // On error the user sees the message and gets null. Callers must not treat null as
                // "no spares".
                return UI_ReserveForJobPlan.GetProbableSpareUsedForJobPlan(checkedUseStoreItems, job, jobPlan);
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

        #endregion

        #region Работа с записями об инвентаризации

        public static bool DoReseption(PMS_StoreInventoryRecord inventoryRecord)
        {
            try
            {
                // UpdateChangeInfo is handed in as a callback, so DoReception decides when the
                // change info is updated.
                inventoryRecord.DoReception(PMSModuleManager.UpdateChangeInfo);
                return true;
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (System.Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Critical, exc);
            }
            return false;

        }

        public static bool DoConsumption(PMS_StoreInventoryRecord inventoryRecord, out bool possibilityConsumption)
        {
            // The out value starts true and stays true if an exception is thrown. A false return
            // with true out therefore means an error occurred, while false with false means
            // DoConsumption refused the consumption.
            possibilityConsumption = true;
            try
            {
                
                // The assignment sets the out value and returns the same result.
                return possibilityConsumption = inventoryRecord.DoConsumption();
            }
            catch (UserMsgException e)
            {
                e.Show();
            }
            catch (System.Exception exc)
            {
                new UserMsg().Show(MsgError.BaseType.Critical, exc);
            }
            return false;
        }

       #endregion
    }
}
