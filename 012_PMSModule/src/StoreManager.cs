/*
 * Static glue between the PMS store screens and the data classes for store sections, store items
 * and reserves. Almost every method wraps one data call in the same try/catch: a UserMsgException
 * shows its own message, and any other exception is shown through UserMsg tagged as a Load, Save
 * or Delete error. After an error the method returns null or false, so callers must check the
 * result. There is no per-instance state; methods read the shared globals AppManager.CommonInfo,
 * Module.CurrentShipId and CompanySetting. Methods that change data ask for confirmation first and
 * then work on a freshly loaded copy, not on the caller's object.
 */
using BaseLib;
using DBServices.EDM;
using DBServices.PMS;
using DBServices.UsualEntity;
using static PMSModule.PMSCompanySetting;
using PMSModule.UIEntities;
using Shared;
using System;
using System.Collections.ObjectModel;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace PMSModule
{
    /// <summary>
    /// All members are static, and no field exists, so the class can be used without creating an
    /// instance.
    /// </summary>
    class StoreManager
    {
        #region Detail View Tab (Section View Tab)

        /// <summary>
        /// Returns a tree rooted at the Resources.txtStore caption, holding the current ship's
        /// sections when isForShipStore is true and the company sections otherwise.
        /// </summary>
        public static PMS_StoreTree LoadStoreTree(bool isForShipStore)
        {
            // In a company-type module with no ship selected there is no ship store to show, so
            // the method returns null quietly, without a message; the company store is not
            // affected by this guard.
            if (isForShipStore && AppManager.CommonInfo.Module_IsTypeCompany && !Module.CurrentShipId.HasValue)
                return null;

            try
            {
                var sections = isForShipStore ? PMS_StoreSection.GetAllForShipStore(Module.CurrentShipId) :
                    PMS_StoreSection.GetAllForCompanyStore();
                // The tree always receives Module.CurrentShipId, even for the company store, where
                // that id may be null.
                PMS_StoreTree tree = new PMS_StoreTree(Module.CurrentShipId, Properties.Resources.txtStore, sections);
                return tree;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }

            return null;
        }
        #endregion

        /// <summary>
        /// Loads one section's items, paged by pageNavigator and ordered by sorter; the ship id is
        /// not passed here, only the module type and isShipStore.
        /// </summary>
        public static ObservableCollection<PMS_StoreItem> LoadStoreItemsForSection(PMS_StoreSection section, bool isShipStore
            , PageNavigator pageNavigator, PMS_StoreItemSorter sorter)
        {
            try
            {
                // The final argument is the inverse of CompanySetting.DisallowMinNumberOnShip;
                // every load and constructor call in this class passes it the same way.
                var items = PMS_StoreItem.GetAllForStoreSection(section, AppManager.CommonInfo.Module, isShipStore
                    , sorter, pageNavigator, !CompanySetting.DisallowMinNumberOnShip);
                return items;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }

            return null;
        }

        public static ObservableCollection<PMS_StoreItem> LoadStoreItemsByFilterCondition(PMS_StoreItemFilterCondition filter
            , bool isShipStore, PageNavigator pageNavigator, PMS_StoreItemSorter sorter)
        {
            // Same guard as in LoadStoreTree: a ship search with no selected ship in a
            // company-type module yields null without a message.
            if (isShipStore && AppManager.CommonInfo.Module_IsTypeCompany && !Module.CurrentShipId.HasValue)
                return null;

            try
            {
                var items = PMS_StoreItem.GetResultOfSearch(filter, AppManager.CommonInfo.Module
                    , isShipStore, Module.CurrentShipId, sorter, pageNavigator, !CompanySetting.DisallowMinNumberOnShip);
                return items;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }

            return null;
        }

        /// <summary>
        /// Uses the ID of the ship passed in, not the current ship. Failures are only written to
        /// the log, no dialog is shown, and null is returned.
        /// </summary>
        public static ObservableCollection<PMS_StoreItem> LoadAllShipStoreForStatisticsCount(Ship ship)
        {
            try
            {
                ObservableCollection<PMS_StoreItem> items = PMS_StoreItem.GetAllForStatisticsCount(AppManager.CommonInfo.Module, true, ship.ID, !CompanySetting.DisallowMinNumberOnShip);
                return items;
            }
            catch (Exception ex) { AppManager.WriteLog(ex, "Inner exeption: loading store items for statistics failed."); }

            return null;
        }

        /// <summary>
        /// Company counterpart of the ship version: it passes false for ship store and a null ship
        /// id, and also only logs failures.
        /// </summary>
        public static ObservableCollection<PMS_StoreItem> LoadAllCompanyStoreForStatisticsCount()
        {
            try
            {
                ObservableCollection<PMS_StoreItem> items = PMS_StoreItem.GetAllForStatisticsCount(AppManager.CommonInfo.Module, false, null, !CompanySetting.DisallowMinNumberOnShip);
                return items;
            }
            catch (Exception ex) { AppManager.WriteLog(ex, "Inner exeption: loading store items for company statistics failed."); }

            return null;
        }

        #region Report

        /// <summary>
        /// Loads every item of the chosen store sorted by code, then attaches to each item its
        /// inventory records between dateFrom and dateTo. That is one extra query per item, so the
        /// cost grows with the size of the store.
        /// </summary>
        public static ObservableCollection<PMS_StoreItem> LoadStoreItemsInventoryByPeriod(bool isShipStore, DateTime dateFrom, DateTime dateTo
            , bool isOnlyConsumption = false)
        {
            try
            {
                var sorter = new PMS_StoreItemSorter(PMS_StoreItemSorter.StoreItemSortParameters.Code, null);
                var items = PMS_StoreItem.GetAll(AppManager.CommonInfo.Module, isShipStore, Module.CurrentShipId
                    , sorter, !CompanySetting.DisallowMinNumberOnShip);

                foreach (var item in items)
                {
                    // isOnlyConsumption is handed on unchanged, so the filtering of records is
                    // decided inside PMS_StoreInventoryRecord.
                    item.StoreInventoryRecords = PMS_StoreInventoryRecord.GetForStoreItemByPeriod(item, dateFrom, dateTo, isOnlyConsumption);
                }
                return items;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }

            return null;
        }

        /// <param name="getNotNull">Возвращать записи, которые имеют поле InventoryRecordReport отличным от null</param>
        public static ObservableCollection<PMS_StoreItem> LoadStoreItemsInventory(bool isShipStore, bool getNotNull)
        {
            // getNotNull is passed to GetAll, which filters on InventoryRecordReport as described
            // in the parameter note; no sorter is given.
            try
            {
                var items = PMS_StoreItem.GetAll(AppManager.CommonInfo.Module, isShipStore, Module.CurrentShipId
                    , null, getNotNull, false, !CompanySetting.DisallowMinNumberOnShip);

                // For each item that sits in a section, the section's full parent path is filled
                // in; items with no section are left as they are.
                foreach (var item in items)
                {
                    if (item.Section != null)
                        PMS_StoreSection.LoadFullPathSections(item.Section);
                }

                return items;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }
            return null;
        }

        /// <summary>
        /// Uses the same GetAll overload as LoadStoreItemsInventory, but sorted by code and with
        /// the two flags false and true instead of getNotNull and false.
        /// </summary>
        public static ObservableCollection<PMS_StoreItem> LoadStoreItemsCritical(bool isShipStore)
        {
            try
            {
                var sorter = new PMS_StoreItemSorter(PMS_StoreItemSorter.StoreItemSortParameters.Code, null);
                var items = PMS_StoreItem.GetAll(AppManager.CommonInfo.Module, isShipStore, Module.CurrentShipId
                       , sorter, false, true, !CompanySetting.DisallowMinNumberOnShip);
                return items;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }
            return null;
        }

        #endregion
        
        /// <summary>
        /// Builds the item in memory only, with nothing saved: quantities of zero, active, and
        /// linked to the given catalogue spare.
        /// </summary>
        public static PMS_StoreItem CreateNewStoreItem(PMS_SpareLib spareLib)
        {
            PMS_StoreItem storeItem = new PMS_StoreItem(!CompanySetting.DisallowMinNumberOnShip)
            {
                IdSpareLib = spareLib.Id,
                SpareLib = spareLib,
                Number = decimal.Zero,
                NumberMinAdditionaly = decimal.Zero,
                IsActive = true
            };
            return storeItem;
        }

        /// <summary>
        /// Returns an item ready to add, or null when an active item for this spare already exists
        /// (the user is told) or when an error occurs.
        /// </summary>
        public static PMS_StoreItem PrepareStoreItemForAddingToStore(PMS_SpareLib spareLib, int? idSpareShip, bool isShipStore, PMS_StoreSection section = null)
        {
            try
            {
                PMS_StoreItem exsitStoreItem = null;
                // Because && binds tighter than ||, only one check runs: the ship check when
                // isShipStore is true, and the company check otherwise. exsitStoreItem is filled
                // by whichever check ran.
                if (isShipStore && PMS_StoreItem.IsAlreadyExistedActiveShipStoreItemForSpareLib(spareLib, Module.CurrentShipId, out exsitStoreItem, !CompanySetting.DisallowMinNumberOnShip)
                    || !isShipStore && PMS_StoreItem.IsAlreadyExistedActiveCompanyStoreItemForSpareLib(spareLib, out exsitStoreItem, !CompanySetting.DisallowMinNumberOnShip))
                {
                    MsgInformation.Show(Properties.ResourcesMsg.mErAlreadyExistSpareInStore);
                    return null;
                }

                PMS_StoreItem storeItem = null;
                // When the check returned false but still handed back an item, that existing
                // record is reused: it is reactivated and relinked to spareLib instead of a new
                // item being created.
                if (exsitStoreItem != null)
                {
                    exsitStoreItem.IsActive = true;
                    exsitStoreItem.SpareLib = spareLib;
                    storeItem = exsitStoreItem;
                }
                else
                {
                    storeItem = CreateNewStoreItem(spareLib);
                    // A new ship-store item must point to the ship's spare record. It uses
                    // idSpareShip when given, and otherwise looks the record up by current ship
                    // and catalogue spare. A missing record throws, which the general catch
                    // reports as a Load error, so the method returns null.
                    if (isShipStore)
                    {
                        if (idSpareShip.HasValue)
                            storeItem.IdSpare_Ship = idSpareShip.Value;
                        else
                        {
                            var spareShip = PMS_Spare_Ship.GetForShipByCatalogueSpare(Module.CurrentShipId, spareLib);
                            if (spareShip == null)
                                throw new Exception($"Spare ship don't found. For IdSpareLib = {spareLib.Id}");
                            storeItem.IdSpare_Ship = spareShip.Id;
                        }
                    }
                }

                // A null section clears both the section id and the section reference on the item.
                storeItem.IdStoreSection = section?.Id;
                storeItem.Section = section;

                // The minimum is counted last, after the item's spare and section are set.
                countNumberMin(storeItem, isShipStore);

                return storeItem;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }

            return null;
        }

        /// <summary>
        /// Returns a new instance reloaded by Id, and the passed object is not changed. When both
        /// flags are set, the reserve is counted before the minimum.
        /// </summary>
        public static PMS_StoreItem ReloadStoreItem(PMS_StoreItem storeItem, bool isShipStore
            , bool needCountNumberMin, bool needCountNumberReserve = false)
        {
            try
            {
                PMS_StoreItem item = new PMS_StoreItem(storeItem.Id, !CompanySetting.DisallowMinNumberOnShip);

                if (needCountNumberReserve)
                    item.CountReserve();
                if (needCountNumberMin)
                    countNumberMin(item, isShipStore);

                return item;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }

            return null;
        }

        public static PMS_StoreItem GetCompanyStoreItemBySpareLibId(int spareLibId, bool loadFullSectionsPath)
        {
            try
            {
                // Read-only fetch; storeItem is null when the company store has no item for this
                // spare, and the null is returned as is.
                var storeItem = PMS_StoreItem.GetCompanyStoreItemBySpareLibIdReadOnly(spareLibId, true, !CompanySetting.DisallowMinNumberOnShip);

                // The section path is loaded only on request and only when both an item and its
                // section exist.
                if (loadFullSectionsPath && storeItem != null && storeItem.Section != null)
                    PMS_StoreSection.LoadFullPathSections(storeItem.Section);

                return storeItem;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }

            return null;
        }

        /// <summary>
        /// Ship-side twin of GetCompanyStoreItemBySpareLibId, keyed by the ship spare id instead of
        /// the catalogue spare id.
        /// </summary>
        public static PMS_StoreItem GetShipStoreItemBySpareShipId(int spareShipId, bool loadFullSectionsPath)
        {
            try
            {
                var storeItem = PMS_StoreItem.GetShipStoreItemBySpareShipIdReadOnly(spareShipId, true, !CompanySetting.DisallowMinNumberOnShip);

                if (loadFullSectionsPath && storeItem != null && storeItem.Section != null)
                    PMS_StoreSection.LoadFullPathSections(storeItem.Section);

                return storeItem;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }

            return null;
        }

        /// <summary>
        /// Returns true once the section has loaded; returns false after the error has been shown.
        /// </summary>
        public static bool LoadSectionForStoreItem(PMS_StoreItem storeItem)
        {
            try
            {
                storeItem.LoadSection();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }
            return false;
        }

        /// <summary>
        /// In any module type other than Company the flag is always true. In the Company module it
        /// equals isShipStore: company module with the company store gives false, and company
        /// module with a ship store gives true.
        /// </summary>
        private static void countNumberMin(PMS_StoreItem storeItem, bool isShipStore)
        {
            storeItem.CountNumberMin(AppManager.CommonInfo.Module != BaseLib.CommonProgrammInfo.TypeModule.Company
                ? true : isShipStore);
        }

        public static bool UnSetStoreItemFromSection(PMS_StoreItem storeItem)
        {
            // Answering No leaves the database untouched and returns false.
            if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmExcludeStoreItemFromStoreSection) == System.Windows.MessageBoxResult.No)
                return false;

            try
            {
                // A fresh copy is loaded by Id and saved with only its section cleared. The
                // caller's object keeps its old IdStoreSection until it is reloaded.
                PMS_StoreItem eit = new PMS_StoreItem(storeItem.Id, !CompanySetting.DisallowMinNumberOnShip);
                eit.IdStoreSection = null;
                ((DBServices.Entity<MainContext>)eit).Save();

                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Save, ex, true);
            }

            return false;
        }

        /// <summary>
        /// After confirmation, a freshly loaded copy is marked inactive; errors are reported as
        /// Delete errors.
        /// </summary>
        public static bool SetUnActiveStoreItem(PMS_StoreItem storeItem)
        {
            if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelStoreItemFromStore) == System.Windows.MessageBoxResult.No)
                return false;

            try
            {
                PMS_StoreItem eit = new PMS_StoreItem(storeItem.Id, !CompanySetting.DisallowMinNumberOnShip);
                eit.SetUnActive();

                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Delete, ex, true);
            }

            return false;
        }

        #region Reserve
        /// <summary>
        /// In-memory reserve with a quantity of zero; a null ship leaves IdShip and Ship unset.
        /// </summary>
        public static PMS_StoreReserve CreateNewReserve(PMS_StoreItem storeItem, Ship ship)
        {
            PMS_StoreReserve reserve = new PMS_StoreReserve()
            {
                IdStoreItem = storeItem.Id,
                StoreItem = storeItem,
                Number = decimal.Zero,
            };

            if (ship != null)
            {
                reserve.IdShip = ship.ID;
                reserve.Ship = ship;
            }

            return reserve;
        }

        /// <summary>
        /// storeItem and plan are dereferenced for their Ids, so both must be non-null; only ship
        /// may be null.
        /// </summary>
        public static PMS_StoreReserveForJobPlan CreateNewReserveForJobPlan(PMS_StoreItem storeItem, Ship ship, PMS_JobPlan plan)
        {
            PMS_StoreReserveForJobPlan reserve = new PMS_StoreReserveForJobPlan()
            {
                IdStoreItem = storeItem.Id,
                StoreItem = storeItem,
                IdJobPlan = plan.Id,
                JobPlan = plan,
                Number = decimal.Zero,
            };

            if (ship != null)
            {
                reserve.IdShip = ship.ID;
                reserve.Ship = ship;
            }
            return reserve;
        }

        public static IStoreReserve ReloadReserve(IStoreReserve reserve, bool needCountNumberReserve)
        {
            try
            {
                IStoreReserve r = null;
                // Chooses the concrete type from the runtime type of the argument and reloads it
                // by Id.
                if (reserve is PMS_StoreReserve)
                    r = new PMS_StoreReserve(reserve.Id);
                if (reserve is PMS_StoreReserveForJobPlan)
                    r = new PMS_StoreReserveForJobPlan(reserve.Id);
                // The ship is copied from the passed reserve and not reloaded.
                r.Ship = reserve.Ship;

                // Recounts the total reserve on the reloaded reserve's store item, not on the
                // caller's instance.
                if (needCountNumberReserve)
                    r.StoreItem.CountReserve();

                return r;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }

            return null;
        }

        public static ObservableCollection<UI_StoreReserveAndOrderForShip> GetReserveForEachShip(PMS_StoreItem storeItem)
        {
            try
            {
                // Thin wrapper that adds the standard error display; null is returned on failure.
                return UI_StoreReserveAndOrderForShip.GetReserveForEachShip(storeItem);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }

            return null;
        }

        public static ObservableCollection<UI_ReserveForJobPlan> GetReserveForJobPlan(UI_JobPlan jobPlan)
        {
            try
            {
                // Gets both real and possible reserves for the plan through one
                // UI_ReserveForJobPlan call, with errors shown and null returned.
                return UI_ReserveForJobPlan.GetRealAndPosibleReserveForJobPlan(jobPlan);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }

            return null;
        }

        public static ObservableCollection<PMS_StoreReserve> LoadReserveForShip(UIEntities.UI_StoreReserveAndOrderForShip storeReserveAndOrderInfoForShip)
        {
            try
            {
                // Plain reserves of the row's store item for the row's ship.
                return PMS_StoreReserve.GetAllByStoreItemForShip(
                    storeReserveAndOrderInfoForShip.StoreItem, storeReserveAndOrderInfoForShip.Ship);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }
            return null;
        }

        public static ObservableCollection<PMS_StoreReserveForJobPlan> LoadReserveForShipForJobPlan(UIEntities.UI_StoreReserveAndOrderForShip storeReserveAndOrderInfoForShip)
        {
            try
            {
                // Job-plan reserves for the same item and ship pair as LoadReserveForShip.
                return PMS_StoreReserveForJobPlan.GetAllByStoreItemForShip(
                    storeReserveAndOrderInfoForShip.StoreItem, storeReserveAndOrderInfoForShip.Ship);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }
            return null;
        }

        /// <summary>
        /// Пересчитать суммарное резервирование для хранилища
        /// </summary>
        public static void CountReserveForStoreItem(PMS_StoreItem storeItem)
        {
            // Returns nothing, so the caller cannot tell whether the recount succeeded; errors are
            // shown as Load errors.
            try
            {
                storeItem.CountReserve();
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }
        }

        /// <summary>
        /// Пересчитать суммарное резервирование для хранилища для текущего корабля
        /// </summary>
        public static bool CountReserveSumForShip(UIEntities.UI_StoreReserveAndOrderForShip storeReserveAndOrderInfoForShip)
        {
            // Returns true after CountReserveSum completes, or false after the error has been
            // shown.
            try
            {
                storeReserveAndOrderInfoForShip.CountReserveSum();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Load, ex, true);
            }
            return false;
        }

        public static bool DoReserve(IStoreReserve currentReserve, decimal inrementNum, out bool possibilityReserve)
        {
            // Preset to true so the caller can tell the two failure cases apart. A refused reserve
            // returns false with possibilityReserve false. An exception returns false with
            // possibilityReserve still true.
            possibilityReserve = true;
            try
            {
                possibilityReserve = currentReserve.Reserve(inrementNum);
                return possibilityReserve;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Save, ex, true);
            }
            return false;
        }

        public static bool DeleteReserve(IStoreReserve currentReserve)
        {
            if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelStoreReserve) == System.Windows.MessageBoxResult.No)
                return false;
            try
            {
                // Builds an empty reserve of the matching concrete type that carries only the Id,
                // and deletes through it.
                IStoreReserve reserve = null;
                if (currentReserve is PMS_StoreReserve)
                    reserve = new PMS_StoreReserve() { Id = currentReserve.Id };
                if (currentReserve is PMS_StoreReserveForJobPlan)
                    reserve = new PMS_StoreReserveForJobPlan() { Id = currentReserve.Id };

                reserve.Delete();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                (new UserMsg()).Show(MsgError.BaseType.Delete, ex, true);
            }
            return false;
        }
        #endregion
    }
}
