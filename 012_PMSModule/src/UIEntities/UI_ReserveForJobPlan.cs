/*
 * Wraps a stock reservation or a store item, together with the job's required-spare links, into a
 * row a UI can bind to, and tracks how much of the item is consumed through an inventory record.
 * The static builders load the plan's reservations and the job's required spares grouped by spare
 * library id. Each reservation is paired with its matching group, and leftover groups become rows
 * looked up by store item for the current ship. Lists are sorted with required spares first, then
 * by spare name. Consumption edits go through ConsumptionNumber, and the IDataErrorInfo indexer
 * checks them against the free reserve plus this row's own reservation.
 */
using DBServices.PMS;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace PMSModule.UIEntities
{
    public class UI_ReserveForJobPlan : INotifyPropertyChanged, IDataErrorInfo
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged only when there are subscribers; callers pass the property name
        /// inside the event args.
        /// </summary>
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        public PMS_StoreReserveForJobPlan Reserve { get; private set; }
        public PMS_SpareLib SpareLib { get; private set; }
        public PMS_StoreItem StoreItem { get; private set; }
        /// <summary>
        /// Holds every job-spare link for this spare library; when it has exactly one entry, that
        /// entry is also exposed as JobSpareRef.
        /// </summary>
        private List<PMS_Job_Spare> JobSpareRefList { get; set; }
        public PMS_Job_Spare JobSpareRef { get; private set; }

        /// <summary>
        /// Record of the quantity this row consumes from the store; its Number drives IsConsumption
        /// and ConsumptionNumber.
        /// </summary>
        public PMS_StoreInventoryRecord StoreInventoryRecord { get; private set; }

        public bool IsReserveExisted
        {
            get
            {
                // A reservation counts only if its Number is positive, so a zero-quantity
                // reservation object is treated as no reservation.
                return Reserve != null && Reserve.Number > 0;
            }
        }
        public bool IsInRequiredSpareListForJob
        {
            get
            {
                // True when the spare is linked to the job by at least one job-spare entry,
                // whether a single one or several.
                return JobSpareRef != null || (JobSpareRefList != null && JobSpareRefList.Count > 0);
            }
        }
        public bool IsInRequiredSpareNumberNotUndefinedForJob
        {
            get
            {
                // Since both constructors with a link list set JobSpareRef when the list has
                // exactly one entry, this is true only when two or more links exist.
                return IsInRequiredSpareListForJob && JobSpareRef == null;
            }
        }

        public bool HasNotStoreItem
        {
            get
            {
                return StoreItem == null;
            }
        }

        public bool IsConsumption
        {
            get
            {
                return StoreInventoryRecord != null && StoreInventoryRecord.Number > 0;
            }
        }
        public decimal? ConsumptionNumber
        {
            get
            {
                // Reports null rather than zero when nothing is consumed; e.g. Number 0 gives
                // null, and Number 2.5 gives 2.5.
                return IsConsumption ? StoreInventoryRecord.Number : (decimal?)null;
            }
            set
            {
                // Clearing the value stores 0 in the record; with no record the value is dropped,
                // but the change notification still fires so bindings re-read the property.
                if (StoreInventoryRecord != null)
                    StoreInventoryRecord.Number = value.HasValue ? value.Value : 0;
                OnPropertyChanged(new PropertyChangedEventArgs("ConsumptionNumber"));
            }
        }

        /// <summary>
        /// Builds a row for an existing reservation; the spare library and store item are taken
        /// from the reservation's store item.
        /// </summary>
        public UI_ReserveForJobPlan(PMS_StoreReserveForJobPlan reserve,
            List<PMS_Job_Spare> jobSpareRefList)
        {
            this.Reserve = reserve;
            SpareLib = reserve.StoreItem.SpareLib;
            StoreItem = reserve.StoreItem;

            JobSpareRefList = jobSpareRefList;
            if (JobSpareRefList != null && JobSpareRefList.Count == 1)
                JobSpareRef = JobSpareRefList.FirstOrDefault();
        }
        /// <summary>
        /// Builds a row for a spare the job requires that has no reservation; storeItem may be null
        /// when the ship has no store item for the spare library.
        /// </summary>
        public UI_ReserveForJobPlan(PMS_SpareLib spareLib, PMS_StoreItem storeItem, List<PMS_Job_Spare> jobSpareRefList)
        {
            JobSpareRefList = jobSpareRefList;
            if (JobSpareRefList.Count == 1)
                JobSpareRef = JobSpareRefList.FirstOrDefault();

            StoreItem = storeItem;
            SpareLib = spareLib;
        }

        /// <summary>
        /// Builds a row for a store item with no job-spare links, so IsInRequiredSpareListForJob is
        /// false for it.
        /// </summary>
        public UI_ReserveForJobPlan(PMS_StoreItem storeItem)
        {
            StoreItem = storeItem;
            SpareLib = storeItem.SpareLib;
        }

        /// <summary>
        /// Each reservation takes and removes its matching spare-library group, so a spare that is
        /// both reserved and required yields one row, and every remaining group becomes an
        /// unreserved row.
        /// </summary>
        private static List<UI_ReserveForJobPlan> getReservedAndRequiredSparesForJobPlan(UI_JobPlan plan)
        {
            List<UI_ReserveForJobPlan> listRes = new List<UI_ReserveForJobPlan>();

            var reservedsForJobPlan = plan != null ? PMS_StoreReserveForJobPlan.GetAllForJobPlan(plan, true) : null;
            var sparesForJob = PMS_Job_Spare.GetWithComfirmStatesForJobWithStoreItem(plan.IdJob);
            // Groups job-spare links by spare library id; e.g. three links with ids 5, 5 and 7
            // give key 5 with two links and key 7 with one.
            var sparesForJobDictionary =
                    sparesForJob.GroupBy(item => item.IdSpareLib)
                                .ToDictionary(item => item.Key, r => r.ToList());
            List<PMS_Job_Spare> spareRefs;

            if (reservedsForJobPlan != null)
            {
                foreach (var item in reservedsForJobPlan)
                {
                    spareRefs = sparesForJobDictionary.Where(r => r.Key == item.StoreItem.IdSpareLib).Select(r => r.Value).FirstOrDefault();
                    if (spareRefs != null)
                        sparesForJobDictionary.Remove(item.StoreItem.IdSpareLib);
                    item.StoreItem.CountReserve();
                    listRes.Add(new UI_ReserveForJobPlan(item, spareRefs));
                }
            }
            foreach (var item in sparesForJobDictionary)
            {
                PMS_StoreItem storeItem = PMS_StoreItem.GetBySpareLibId(item.Key, Module.CurrentShipId,
                                                  !PMSCompanySetting.CompanySetting.DisallowMinNumberOnShip);
                // Every link in a group shares the spare library id, so the first link's SpareLib
                // stands for the group and is attached to the loaded store item.
                if (storeItem != null)
                    storeItem.SpareLib = item.Value.Select(r => r.SpareLib).First();
                listRes.Add(new UI_ReserveForJobPlan(item.Value.Select(r => r.SpareLib).First(), storeItem, item.Value));
            }

            return listRes;
        }

        /// <summary>
        /// Same as the leftover-group part of the plan builder, for a job without a plan: every
        /// required spare becomes an unreserved row.
        /// </summary>
        private static List<UI_ReserveForJobPlan> getRequiredSparesForJob(UI_Job job)
        {
            List<UI_ReserveForJobPlan> listRes = new List<UI_ReserveForJobPlan>();

            var sparesForJob = PMS_Job_Spare.GetWithComfirmStatesForJobWithStoreItem(job.Id);
            var sparesForJobDictionary =
                    sparesForJob.GroupBy(item => item.IdSpareLib)
                                .ToDictionary(item => item.Key, r => r.ToList());

            foreach (var item in sparesForJobDictionary)
            {
                PMS_StoreItem storeItem = PMS_StoreItem.GetBySpareLibId(item.Key, Module.CurrentShipId,
                                                  !PMSCompanySetting.CompanySetting.DisallowMinNumberOnShip);
                if (storeItem != null)
                    storeItem.SpareLib = item.Value.Select(r => r.SpareLib).First();
                listRes.Add(new UI_ReserveForJobPlan(item.Value.Select(r => r.SpareLib).First(), storeItem, item.Value));
            }

            return listRes;
        }

        /// <summary>
        /// OrderByDescending on a bool puts true first, so required spares come before the rest,
        /// then rows are ordered by spare name.
        /// </summary>
        public static ObservableCollection<UI_ReserveForJobPlan> GetRealAndPosibleReserveForJobPlan(UI_JobPlan plan)
        {
            var lis = getReservedAndRequiredSparesForJobPlan(plan);
            var reservedsForJobPlan = new ObservableCollection<UI_ReserveForJobPlan>();
            foreach (var item in lis.OrderByDescending(item => item.IsInRequiredSpareListForJob).ThenBy(item => item.SpareLib.Name))
            {
                reservedsForJobPlan.Add(item);
            }
            return reservedsForJobPlan;
        }

        /// <summary>
        /// Builds the editable consumption list for a job, or for its plan when one is given,
        /// carrying over inventory records from rows the user already checked.
        /// </summary>
        public static ObservableCollection<UI_ReserveForJobPlan> GetProbableSpareUsedForJobPlan(
                ObservableCollection<UI_ReserveForJobPlan> checkedUseStoreItems, UI_Job job, UI_JobPlan plan = null)
        {
            var list = plan != null ? getReservedAndRequiredSparesForJobPlan(plan) : getRequiredSparesForJob(job);

            //добавить в список расходуемых запчасти из необходимых т.к. при изменении типа на отправку невозможно получить
            //выбранные расходуемые запчасти, если в dbContext есть объекты запчастей. 
            if (checkedUseStoreItems != null)
            {
                foreach (var item in checkedUseStoreItems.Where(r => !r.HasNotStoreItem))
                {
                    // Matches a checked row to a built row by store item id; rows without a store
                    // item are skipped on both sides.
                    var reserve = list != null ? 
                        list.Where(r => !r.HasNotStoreItem && r.StoreItem.Id == item.StoreItem.Id).FirstOrDefault() : null;
                    // An existing record on the built row is kept; the checked row's record is
                    // copied only when the built row has none.
                    if (reserve != null && reserve.StoreInventoryRecord == null)
                        reserve.StoreInventoryRecord = item.StoreInventoryRecord;
                    else if (reserve == null)
                    {
                        // A checked item absent from the built list is reloaded by id and added as
                        // an extra row, so earlier choices survive rebuilding the list.
                        var storeItem = new PMS_StoreItem(item.StoreItem.Id,
                            !PMSCompanySetting.CompanySetting.DisallowMinNumberOnShip);
                        storeItem.CountReserve();
                        reserve = new UI_ReserveForJobPlan(storeItem);
                        reserve.StoreInventoryRecord = item.StoreInventoryRecord;
                        list.Add(reserve);
                    }
                }
            }

            var spareList = new ObservableCollection<UI_ReserveForJobPlan>();

            if (list != null)
            {
                foreach (var item in list.OrderByDescending(item => item.IsInRequiredSpareListForJob).ThenBy(item => item.SpareLib.Name))
                {
                    if (!item.HasNotStoreItem)
                    {
                        // Records are created only for rows with a store item; rows without one
                        // are added with no record, so IsConsumption stays false for them.
                        if (item.StoreInventoryRecord == null)
                            item.StoreInventoryRecord =
                                StoreInventoryManager.CreateStoreInventoryRecord(item.StoreItem, item.Reserve, job);
                    }
                    spareList.Add(item);
                }
            }

            return spareList;
        }

        /// <summary>
        /// Lists only the plan's actual reservations, sorted by spare name, with no job-spare links
        /// attached.
        /// </summary>
        public static ObservableCollection<UI_ReserveForJobPlan> GetRealReserveForJobPlan(UI_JobPlan plan)
        {
            var reservedsForJobPlan = PMS_StoreReserveForJobPlan.GetAllForJobPlan(plan, true);
            var reservedsForJobPlanObserv = new ObservableCollection<UI_ReserveForJobPlan>();
            foreach (var item in reservedsForJobPlan.OrderBy(item => item.StoreItem.SpareLib.Name))
            {
                reservedsForJobPlanObserv.Add(new UI_ReserveForJobPlan(item, null));
            }

            return reservedsForJobPlanObserv;
        }

        /// <summary>
        /// The given collection is changed in place; with sortingList a new sorted collection is
        /// returned, otherwise the same instance.
        /// </summary>
        public static ObservableCollection<UI_ReserveForJobPlan> AddStoreItemToListForJobPlan(UI_Job job,
            PMS_StoreItem storeItem, ObservableCollection<UI_ReserveForJobPlan> sparesForJobPlan, bool sortingList)
        {
            var storeItemPLan = new UI_ReserveForJobPlan(storeItem);
            storeItemPLan.StoreInventoryRecord =
                StoreInventoryManager.CreateStoreInventoryRecord(storeItem, null, job);
            sparesForJobPlan.Add(storeItemPLan);

            ObservableCollection<UI_ReserveForJobPlan> list;
            if (sortingList)
            {
                list = new ObservableCollection<UI_ReserveForJobPlan>();
                foreach (var item in sparesForJobPlan.OrderByDescending(item => item.IsInRequiredSpareListForJob).ThenBy(item => item.SpareLib.Name))
                    list.Add(item);
            }
            else list = sparesForJobPlan;

            return list;
        }

        public static ObservableCollection<UI_ReserveForJobPlan> GetConsumptionForJobPlan(
                ObservableCollection<UI_ReserveForJobPlan> sparesForJobPlan)
        {
            // Keeps only rows with a positive consumed quantity, in a new collection.
            return new ObservableCollection<UI_ReserveForJobPlan>(
                sparesForJobPlan.Where(r => r.IsConsumption));
        }

        #region Handle Errors

        /// <summary>
        /// Consumption is impossible when it exceeds the free reserve plus this row's own
        /// reservation; e.g. free 3, reserved 2, consumed 6 gives 6 &gt; 5, so true, while consumed
        /// 5 passes.
        /// </summary>
        private bool isImpossibleConsumption()
        {
            if (!IsConsumption) return false;
            var realFreeReserve = StoreItem.FreeReserveCount + (IsReserveExisted ? Reserve.Number : 0);
            return (StoreInventoryRecord.Number > realFreeReserve);
        }

        public string Error
        {
            // No object-level error is reported; validation happens per property through the
            // indexer.
            get { return null; }
        }

        public string this[string propertyName]
        {
            get
            {
                // Only ConsumptionNumber is validated; the message is formatted with the consumed
                // quantity, the available quantity and the spare's unit.
                switch (propertyName)
                {
                    case "ConsumptionNumber":
                        if (isImpossibleConsumption())
                        {
                            return string.Format(Properties.ResourcesMsg.mNotConsumptionBecauseLessAvailableForUse,
                                                    new Converters.ToStringFormat.DecimalToStringConverter().Convert(StoreInventoryRecord.Number, null, null, null),
                                                    new Converters.ToStringFormat.DecimalToStringConverter().Convert(StoreItem.FreeReserveCount 
                                                                + (IsReserveExisted ? Reserve.Number : 0), null, null, null),
                                                    new UnitConverter().Convert(StoreItem.SpareLib.Unit, null, null, null));
                        }
                        return null;
                    default:
                        return null;
                }
            }
        }

        #endregion
    }
}
