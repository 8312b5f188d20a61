/*
 * Loads PMS lookup data (job types, the persons responsible for jobs, counter types, partitions,
 * store locations and active spare manufacturer catalogs) and hands it to the UI, mostly as
 * entity-item lists built by PMSModuleManager.GenerateEntityItemList. Most entities have a raw
 * getter that catches errors, shows them to the user and returns null, plus an item getter that
 * turns the result into items and passes that null on. Partitions work differently:
 * GetAvailablePartitions returns an empty collection instead of null. Person and ship-store
 * lookups read Shared.Module.CurrentShipId at call time.
 */
using PMSModule.ViewModels.Services.Directories;
using DBServices;
using DBServices.PMS;
using M = DBServices.PMS;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Message = UIMessager.Services.Message;

namespace PMSModule
{
    class DirectoriesManager
    {

        /// <summary>
        /// Job types come straight from JobTypeService with no catch here, so any exception it
        /// throws reaches the caller, and a null list from it gives null rather than an empty item
        /// list.
        /// </summary>
        public static ObservableCollection<EntityItem<M.PMS_JobType>> GetJobTypeItems(bool includeAllItem)
        {
            List<M.PMS_JobType> allItemsTemp = JobTypeService.GetAll();
            if (allItemsTemp == null)
                return null;
            else
                return PMSModuleManager.GenerateEntityItemList(allItemsTemp, includeAllItem, PMSModuleManager.EntityItemNoneType.NotSelected);
        }
        /// <summary>
        /// The persons of the current ship who can answer for a job, as filter items. Null when
        /// they could not be loaded (the error has been shown).
        /// </summary>
        public static ObservableCollection<EntityItem<DBServices.UsualEntity.Person>> GetJobResponsibleItems(bool includeAllItem)
        {
            try
            {
                // The ship id is read on each call, so the items follow whichever ship is current
                // at that moment.
                return PMSModuleManager.GenerateEntityItemList(DBServices.UsualEntity.Person.GetAllForShip(Shared.Module.CurrentShipId), includeAllItem, PMSModuleManager.EntityItemNoneType.NotSelected);
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                // A UserMsgException presents its own message, and any other exception is shown
                // through a generic error UserMsg.
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(Message.MsgError.BaseType.Error, ex, true);
            }
            // This is reached only after an error has been shown, so callers must treat null as a
            // failed load.
            return null;
        }
        /// <summary>
        /// Counter types are returned as plain entities, with no item wrapping and no "all" entry,
        /// or as null after a shown error.
        /// </summary>
        public static ObservableCollection<M.PMS_CounterType> GetCounterTypes()
        {
            try
            {
                return new ObservableCollection<PMS_CounterType>(M.PMS_CounterType.GetAll());

            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {

                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(Message.MsgError.BaseType.Error, ex, true);
            }
            return null;
        }
        /// <summary>
        /// The caller picks the kind of none entry, whereas the job type, person, store location
        /// and catalog item getters always use NotSelected.
        /// </summary>
        public static ObservableCollection<EntityItem<M.PMS_Partition>> GetPartitionsItems(bool includeAllItem, PMSModuleManager.EntityItemNoneType itemNoneName)
        {
            List<PMS_Partition> allItemsTemp = GetAvailablePartitions().ToList();
            if (allItemsTemp == null)
                return null;
            else
                return PMSModuleManager.GenerateEntityItemList(allItemsTemp, includeAllItem, itemNoneName);
        }
        /// <summary>
        /// A single load fills both out lists, one with the "all" item and one without. The raw
        /// collection is also returned, so the caller gets all three without querying again. Both
        /// out parameters are assigned on every path, as C# requires.
        /// </summary>
        public static ObservableCollection<M.PMS_Partition> GetPartitionCollectionsItems(
            out ObservableCollection<EntityItem<M.PMS_Partition>> listWithAll, out ObservableCollection<EntityItem<M.PMS_Partition>> listWithOutAll
            , PMSModuleManager.EntityItemNoneType itemNoneName)
        {
            ObservableCollection<M.PMS_Partition> allItemsTemp = GetAvailablePartitions();
            if (allItemsTemp == null)
            {
                listWithAll = null;
                listWithOutAll = null;
                return null;
            }
            else
            {
                // The collection is converted to a list once, and that list is shared by both item
                // generations.
                List<M.PMS_Partition> list = allItemsTemp.ToList();
                listWithAll = PMSModuleManager.GenerateEntityItemList(list, true, itemNoneName);
                listWithOutAll = PMSModuleManager.GenerateEntityItemList(list, false, itemNoneName);
                return allItemsTemp;
            }
        }
        public static ObservableCollection<M.PMS_Partition> GetAvailablePartitions()
        {
            // If PartitionService returns null, the method returns an empty collection, so callers
            // always get something to bind to.
            List<PMS_Partition> availablePartitions = PartitionService.GetAvailablePartitions();
            if (availablePartitions != null)
                return new ObservableCollection<PMS_Partition>(availablePartitions);
            return new ObservableCollection<PMS_Partition>();
        }

        /// <summary>
        /// The result holds at most the one partition whose id is given, and only if
        /// PartitionService returns it as available. When idPartition is null or the partition is
        /// unavailable, the items come from an empty list, still with includeAll false.
        /// </summary>
        public static ObservableCollection<EntityItem<M.PMS_Partition>> GetLimitedPartitionsItems(int? idPartition, PMSModuleManager.EntityItemNoneType itemNoneName)
        {
            PMS_Partition currentPartition = null;
            if (idPartition.HasValue)
                currentPartition = PartitionService.GetPartitionIfAvailable(idPartition.Value);

            return currentPartition != null ? PMSModuleManager.GenerateEntityItemList<PMS_Partition>(new List<PMS_Partition>() { currentPartition }, false, itemNoneName)
                               : PMSModuleManager.GenerateEntityItemList<PMS_Partition>(new List<M.PMS_Partition>(), false, itemNoneName);
        }


        public static ObservableCollection<EntityItem<M.PMS_StoreLocation>> GetStoreLocationItems(bool isForShipStore, bool includeAllItem)
        {
            // The null-conditional passes on the null that GetStoreLocations returns after a shown
            // error.
            List<M.PMS_StoreLocation> allItemsTemp = GetStoreLocations(isForShipStore)?.ToList();
            if (allItemsTemp == null)
                return null;
            else
                return PMSModuleManager.GenerateEntityItemList(allItemsTemp, includeAllItem, PMSModuleManager.EntityItemNoneType.NotSelected);
        }

        public static ObservableCollection<M.PMS_StoreLocation> GetStoreLocations(bool isForShipStore)
        {
            try
            {
                // When isForShipStore is true, the locations of the current ship's store are
                // loaded; when it is false, the company store's locations are loaded without any
                // ship id.
                return new ObservableCollection<PMS_StoreLocation>(isForShipStore ? M.PMS_StoreLocation.GetAllForShipStore(Shared.Module.CurrentShipId) : M.PMS_StoreLocation.GetAllForCompanyStore());

            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {

                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(Message.MsgError.BaseType.Error, ex, true);
            }
            return null;
        }
        public static ObservableCollection<EntityItem<M.PMS_SpareManufacturerCatalog>> GetSpareManufacturerCatalogItems(bool includeAllItem)
        {
            List<M.PMS_SpareManufacturerCatalog> allItemsTemp = GetSpareManufacturerCatalogs()?.ToList();
            if (allItemsTemp == null)
                return null;
            else
                return PMSModuleManager.GenerateEntityItemList(allItemsTemp, includeAllItem, PMSModuleManager.EntityItemNoneType.NotSelected);
        }

        public static ObservableCollection<M.PMS_SpareManufacturerCatalog> GetSpareManufacturerCatalogs()
        {
            try
            {
                // The collection from GetAllActive is returned as it is, not copied into a new
                // ObservableCollection as is done for counter types and store locations.
                return M.PMS_SpareManufacturerCatalog.GetAllActive();
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(Message.MsgError.BaseType.Error, ex, true);
            }
            return null;
        }
    }
}
