/*
 * Static wrappers that the PMS module's views call to load, attach, detach, copy, delete and save
 * counters. Most public methods run one data-layer call inside the same try pattern. A
 * UserMsgException shows its own message, and any other exception is shown through UserMsg with an
 * operation category (loading, deleting, saving). Failure then comes back to the caller as false
 * or null, not as an exception. Several loaders read the current ship and the user's available
 * partitions from Shared.Module. Deleting methods register a removing command through
 * PMSModuleManager before the delete call itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BaseLib;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using PMSModule.Properties;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using ViewModelBaseSolutions;

namespace PMSModule
{
    /// <summary>
    /// Класс для операций со счетчиками
    /// </summary>
    class CounterManager
    {
        #region Прикрепление счетчиков
        /// <summary>
        /// Загружает счетчики для объекта
        /// </summary>
        public static bool LoadCountersForObj(PMS_Object obj, bool loadCountersValues, bool withMakets)
        {
            try
            {
                // The counters are loaded into obj itself. The returned bool only tells the caller
                // whether that worked, since any error has already been shown to the user.
                obj.LoadCounters(loadCountersValues, withMakets);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return false;
            }
        }

        /// <summary>
        /// Открепление и удаление счетчика от объекта
        /// </summary>
        public static bool DetachCounterFromObj(PMS_Object_Counter objCounter, PMS_Object obj)
        {
            try
            {
                // A counter that job periods refer to cannot be detached. The user is informed and
                // false is returned before any confirmation is asked, so the user is never asked
                // about a detach that would be refused anyway.
                if(objCounter.IsUsedInJobsPeriods() == true)
                {
                    UIMessager.Services.Message.MsgInformation.Show(ResourcesMsg.mNotDelCounterFromObjListBecauseIsUsed);
                    return false;
                }
  
                if (MsgConfirm.Show(ResourcesMsg.mConfirmDelCounterFromObjList) == System.Windows.MessageBoxResult.No)
                {
                    return false;
                }

                //привязка удаления для шипа
                PMSModuleManager.CreateRemovingCommandIfRequired<PMS_Object_Counter>(objCounter, obj.IdShip);
                // Delete runs only after the removing command has been registered for obj's ship.
                // An exception from either step ends in the catch blocks, and the method returns
                // false.
                objCounter.Delete();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Deleting, ex, true);
                return false;
            }

        }


        #endregion

        #region Создание счетчика

        public static List<PMS_Object_Counter> GetAllForShipWithoutCounters(int? shipId, List<int> partitions)
        {
            // Starts as null and is assigned only when the query succeeds. On an error the caller
            // gets null, not an empty list, and must check for it.
            List<PMS_Object_Counter> oCounters = null;
            try
            {
                oCounters = PMS_Object_Counter.GetAllForShipWithoutCounters(shipId, partitions);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
            }
            return oCounters;
        }
        #endregion

        #region Загрузка и приемка счетчика
        public static ObservableCollection<PMS_Counter> GetAcceptedCountersOfShip(int shipId)
        {
            try
            {
                // A TypeItem.All item with no entity asks for every partition of the ship, limited
                // to the partitions the user may access. The trailing true is what separates this
                // query from GetCountersForSelectPartitionOfShip, which passes false.
                return new ObservableCollection<PMS_Counter>(PMS_Counter.GetForPartitionOfShip(shipId, new EntityItem<PMS_Partition>(TypeItem.All, null), Shared.Module.UserAccess.AvailableIDPartitions, true));
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return null;
            }
        }

        /// <summary>
        /// Для селектора раздела и форм. Для все раздела ставим -1
        /// </summary>
        public static ObservableCollection<PMS_Counter> GetCountersForSelectPartitionOfShip(EntityItem<PMS_Partition> partitionSelectItem)
        {
            // The ship id comes from the module's current selection. In a company-type module with
            // no ship selected, the method returns null without querying. In any other module a
            // null id is passed on to the data layer.
            int? shipId = Shared.Module.CurrentShipId;
            if (shipId is null && AppManager.CommonInfo.Module_IsTypeCompany)
                return null;
            try
            {
                return new ObservableCollection<PMS_Counter>(PMS_Counter.GetForPartitionOfShip(shipId, partitionSelectItem, Shared.Module.UserAccess.AvailableIDPartitions, false));
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return null;
            }
        }

        /// <summary>
        /// Для 2 кнопок и формы гурнала
        /// </summary>
        public static ObservableCollection<PMS_Counter> GetCountersOfShip()
        {
            // Same guard as GetCountersForSelectPartitionOfShip: a company-type module with no
            // current ship gets null.
            int? shipId = Shared.Module.CurrentShipId;
            if (shipId is null && AppManager.CommonInfo.Module_IsTypeCompany)
                return null;
            try
            {
                // Unlike the partition-based loaders, no list of user-accessible partitions is
                // passed here.
                return new ObservableCollection<PMS_Counter>(PMS_Counter.GetAllForShip(shipId));
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return null;
            }
        }

        public static List<PMS_Counter> GetCountersOfShipWithPartitionInfo()
        {
            // Same company-module guard as the other current-ship loaders.
            int? shipId = Shared.Module.CurrentShipId;
            if (shipId is null && AppManager.CommonInfo.Module_IsTypeCompany)
                return null;
            try
            {
                // The result is copied into a new List, so the caller owns a separate list
                // instance.
                return new List<PMS_Counter>(PMS_Counter.GetAllForShipWithPartitionInfoForEdit(shipId));
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return null;
            }
        }
        
        /// <summary>
        /// Возвращаем счетчики для селектора
        /// раздел для создания - счетчик только из выбранного раздела оф судна
        /// раздел - фильтр - все счетчики судна или только судна
        /// </summary>
        /// раздел - ALL - значение = null
        public static ObservableCollection<PMS_Counter> GetCountersWithCurrentValueForSelectPartitionOfShip(global::UI.UI_Item<UI.Directories.UI_Partition> partitionSelectItem, bool onlyMain = false)
        {
            // There is no company-module guard here, so a null current ship id goes straight to
            // the data layer.
            int? shipId = Shared.Module.CurrentShipId;
            try
            {
                // The UI item is turned into data-layer arguments. Type All becomes the first
                // bool, and ItemObject, when present, is converted with GetEntity; otherwise null
                // is passed. Example: an All item with no ItemObject gives (shipId, true, null,
                // partitions, onlyMain).
                return new ObservableCollection<PMS_Counter>(PMS_Counter.GetWithCurrentValueForPartitionsOfShip(shipId, partitionSelectItem.Type == global::UI.UI_TypeItem.All,
                                                                            (partitionSelectItem.ItemObject == null ? null : partitionSelectItem.ItemObject.GetEntity()),
                                                                            Shared.Module.UserAccess.AvailableIDPartitions, onlyMain));
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return null;
            }
        }

        public static ObservableCollection<PMS_Counter> GetCountersWithCurrentValueForSelectPartitionOfShip(EntityItem<PMS_Partition> partitionSelectItem, bool onlyMain = false)
        {
            int? shipId = Shared.Module.CurrentShipId;
            try
            {
                // Same query as the UI_Item overload. Here the EntityItem already holds the
                // entity, so Entity is passed directly with no conversion.
                return new ObservableCollection<PMS_Counter>(PMS_Counter.GetWithCurrentValueForPartitionsOfShip(shipId, partitionSelectItem.Type == TypeItem.All,
                                                                            partitionSelectItem.Entity, Shared.Module.UserAccess.AvailableIDPartitions, onlyMain));
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return null;
            }
        }

        public static ObservableCollection<PMS_Counter> GetCountersForAddingToObj(PMS_CounterType counterType, PMS_Object obj, bool hideLinkedCounters = false)
        {
            try
            {
                // hideLinkedCounters is passed through unchanged. With the default false, the data
                // layer receives false.
                return new ObservableCollection<PMS_Counter>(PMS_Counter.GetByTypeForObject(counterType, obj, hideLinkedCounters));
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return null;
            }
        }
        #endregion

        #region Удаление и изменение сведений счетчика

        /// <summary>
        /// Удаление/Установка неактивности счетчика
        /// </summary>
        public static bool DeleteOrSetUnActive(PMS_Counter counter)
        {
            // The confirmation runs before the try, so declining returns false without touching
            // the data.
            if (MsgConfirm.Show(ResourcesMsg.mConfirmDelCounter) == System.Windows.MessageBoxResult.No)
                return false;

            try
            {
                // CanDelCounter chooses between deleting the row and only marking the counter
                // inactive. Both branches register a removing command before the change.
                if (CanDelCounter(counter))
                {
                    //привязка удаления
                    PMSModuleManager.CreateRemovingCommandIfRequired<PMS_Counter>(counter);
                    PMS_Counter.Delete(counter, false);
                }
                else
                {
                    // The inactive branch works on a new PMS_Counter built from counter.Id, not on
                    // the passed instance. The caller's object is not the one that
                    // SetUnActiveAndDeleteLog acts on.
                    PMS_Counter c = new PMS_Counter(counter.Id);
                    //привязка удаления
                    PMSModuleManager.CreateRemovingCommandIfRequired<PMS_Counter>(c);
                    c.SetUnActiveAndDeleteLog();
                }

                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Deleting, ex, true);
                return false;
            }
        }

        /// <summary>
        /// Когда счетчик можно удалить из базы
        /// </summary>
        private static bool CanDelCounter(PMS_Counter counter)
        {
            // A NormalOnlyEdit counter may always be deleted, and any state other than Normal or
            // NormalOnlyEdit forbids deletion. For Normal counters the module decides. On a ship,
            // deletion is allowed only if the counter was never exported or imported. In any other
            // module type, it is allowed only when the counter has no related job history.
            // Example: a Normal counter on shore with job history gives false, so it is set
            // inactive.
            if (counter.State == EntityState.NormalOnlyEdit)
                return true;
            else if (counter.State != EntityState.Normal)
                return false;
            else
            {
                if (BaseLib.AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
                    return !PMSModuleManager.WasEntityOwnedByShipEverExportedImported<PMS_Counter>(counter);
                else  //для берега делать неактивным!!- если сохранялись счетчики
                    return !counter.HasRelatedWithJobHistory();
            }
        }
        #endregion      

        #region Копирование счетчика

        /// <summary>
        /// Builds every ship-and-counter pair, giving one new counter per source counter per target
        /// ship. For example, 2 counters and 3 ships give 6 new counters, all saved in a single
        /// AddCounters call.
        /// </summary>
        public static bool CopyCounters(List<PMS_Counter> countersForCopy, List<Ship> ships)
        {
            List<PMS_Counter> counters = new List<PMS_Counter>();
            foreach (Ship ship in ships)
            {
                foreach (PMS_Counter c in countersForCopy)
                {
                    // Only partition, type, active and main flags, and name are copied. IdShip is
                    // set to the target ship, and no Id is assigned.
                    var ce = new PMS_Counter { IdPartition = c.IdPartition,
                                                IdShip = ship.Id,
                                                IdType = c.IdType,
                                                IsActive = c.IsActive,
                                                IsMain = c.IsMain,
                                                Name = c.Name
                    };
                    // Each new counter gets its change info stamped before it is added to the
                    // batch.
                    PMSModuleManager.SetChangeInfoForNewEntity(ce);
                    counters.Add(ce);
                }
            }
            
            // Only the database insert is guarded. The copy loop above runs outside the try.
            try
            {
                PMS_Counter.AddCounters(counters);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Deleting, ex, true);
                return false;
            }
        }
        #endregion

        #region Сохранение

        /// <summary>
        /// Сохраняет значения счетчиков
        /// </summary>
        public static bool SaveCounters(List<PMS_Counter> counters, out bool wasChanged)
        {
            // As an out parameter, wasChanged must be assigned before the try. It is then passed
            // by ref so SaveCounterValues can raise it. After an exception it keeps whatever value
            // it held at that moment.
            wasChanged = false;
            try
            {
                PMS_Counter.SaveCounterValues(counters, ref wasChanged);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Saving, ex, true);
                return false;
            }
        }
        #endregion

        #region Вычисления

        /// <summary>
        /// расчет средних значений счетчиков
        /// </summary>
        public static bool CalcAverageCounterValues(List<PMS_Counter> counters)
        {
            try
            {
                // The averages are computed on the passed counters themselves. The bool only
                // reports whether that succeeded.
                PMS_Counter.CalcAverageCounterValues(counters);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return false;
            }
        }
        #endregion


        public static ObservableCollection<PMS_CounterType> GetCounterTypesForObj(PMS_Object obj)
        {
            try
            {
              // Returns null instead of an empty collection when loading fails.
              return new ObservableCollection<PMS_CounterType>(PMS_CounterType.GetAllForObj(obj));
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return null;
            }
        }

        public static void LoadCounterCurrentValue(PMS_Counter counter)
        {
            try
            {
                // Errors are shown but not returned. The caller cannot tell a failure from a
                // success.
                counter.LoadLastLogRecord();
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
            }
        }

        public static bool LoadChangeInfoForLastLogRecord(PMS_Counter counter)
        {
            try
            {
                // LastLogRecord must already be loaded, for example by LoadCounterCurrentValue. If
                // it is null, the resulting NullReferenceException is caught by the general
                // handler and false is returned.
                counter.LastLogRecord.LoadChangeInfoForView(true, true);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Loading, ex, true);
                return false;
            }
        }
    }
}
