/*
 * Keeps one store journal entry: a reception or consumption of Number units of a store item,
 * possibly tied to a job history record, a requisition item and a ship. DoReception and
 * DoConsumption each read the store item again by IdStoreItem, change its stock together with
 * adding this record in one transaction, and then put the fresh store item into StoreItem.
 * DoConsumption first checks that enough stock is free and writes nothing when it is not. The
 * static queries load the related rows that the navigation getters need, since those getters never
 * query.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Objects;
using System.Linq;
using DBServices.EDM;
using DBServices.PMS.Requisition;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Запись журнала склада: приход или расход детали (позиции склада) в количестве Number на
    /// дату, при выполнении работы (запись журнала работ) или по заявке (элемент заявки).
    /// </summary>
    public class PMS_StoreInventoryRecord : PMS_ChangingLogRecord<pms_StoreInventoryRecord>, PMS_IIsOwnedByShip, PMS_ICanExportToCompany
    {
        internal static string EntitySetName { get { return "pms_StoreInventoryRecords"; } }
        internal static string EntityName { get { return "pms_StoreInventoryRecord"; } }

        /// <summary>
        /// These caches are filled lazily from loaded navigation data or from ids, and are replaced
        /// by the setters.
        /// </summary>
        private PMS_StoreItem _StoreItem;
        private PMS_Job _Job;
        private PMS_Requisition _SpareRequisition;
        private Ship _Ship;
        private IStoreReserve _StoreReserve;

        #region Свойства

        public int IdStoreItem { get { return _entity.IdStoreItem; } set { _entity.IdStoreItem = value; RaisePropertyChanged(() => IdStoreItem); } }
        /// <summary>
        /// Number and IsConsumption also notify the two derived columns: Number 5 with
        /// IsConsumption true gives ConsumptionNumber 5 and ReceptionNumber null.
        /// </summary>
        public decimal Number { get { return _entity.Number; } set { _entity.Number = value; RaisePropertyChanged(() => Number); RaisePropertyChanged(() => ReceptionNumber); RaisePropertyChanged(() => ConsumptionNumber); } }
        public bool IsConsumption { get { return _entity.IsConsumption; } set { _entity.IsConsumption = value; RaisePropertyChanged(() => IsConsumption); RaisePropertyChanged(() => ReceptionNumber); RaisePropertyChanged(() => ConsumptionNumber); } }
        public string Note { get { return _entity.Note; } set { _entity.Note = value; RaisePropertyChanged(() => Note); } }
        public int? IdJobHistoryRecord { get { return _entity.IdJobHistoryRecord; } set { _entity.IdJobHistoryRecord = value; RaisePropertyChanged(() => IdJobHistoryRecord); } }
        public DateTime Date { get { return _entity.Date; } set { _entity.Date = value; RaisePropertyChanged(() => Date); } }
        public int? IdShip { get { return _entity.IdShip; } set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); } }
        public int? IdSpareOrderItem { get { return _entity.IdSpareOrderItem; } set { _entity.IdSpareOrderItem = value; RaisePropertyChanged(() => IdSpareOrderItem); } }

        /// <summary>Количество прихода; null для расхода</summary>
        public decimal? ReceptionNumber { get { return IsConsumption ? (decimal?)null : Number; } }

        /// <summary>Количество расхода; null для прихода</summary>
        public decimal? ConsumptionNumber { get { return IsConsumption ? Number : (decimal?)null; } }

        public PMS_StoreItem StoreItem
        {
            get
            {
                // Built only from a loaded navigation row, never from IdStoreItem, so records
                // loaded without it return null here.
                if (_StoreItem == null && _entity.pms_StoreItemReference.IsLoaded && _entity.pms_StoreItem != null)
                    _StoreItem = new PMS_StoreItem(_entity.pms_StoreItem);
                return _StoreItem;
            }
            set { _StoreItem = value; if (value != null && value.Id != 0) IdStoreItem = value.Id; RaisePropertyChanged(() => StoreItem); }
        }

        /// <summary>Работа, при выполнении которой сделана запись (если запись журнала работ загружена с работой)</summary>
        public PMS_Job Job
        {
            get
            {
                // Both the job history record and its job must be loaded, as FullInfo does;
                // otherwise null.
                if (_Job == null && _entity.pms_JobHistoryRecordReference.IsLoaded && _entity.pms_JobHistoryRecord != null
                    && _entity.pms_JobHistoryRecord.pms_JobReference.IsLoaded && _entity.pms_JobHistoryRecord.pms_Job != null)
                    _Job = new PMS_Job(_entity.pms_JobHistoryRecord.pms_Job);
                return _Job;
            }
            set { _Job = value; RaisePropertyChanged(() => Job); }
        }

        /// <summary>Заявка, по элементу которой сделан приход (если элемент загружен с заявкой)</summary>
        public PMS_Requisition SpareRequisition
        {
            get
            {
                // Read-only; needs the requisition item and its requisition loaded, as FullInfo
                // does.
                if (_SpareRequisition == null && _entity.pms_SpareOrderItemReference.IsLoaded && _entity.pms_SpareOrderItem != null
                    && _entity.pms_SpareOrderItem.pms_RequisitionReference.IsLoaded && _entity.pms_SpareOrderItem.pms_Requisition != null)
                    _SpareRequisition = new PMS_Requisition(_entity.pms_SpareOrderItem.pms_Requisition);
                return _SpareRequisition;
            }
        }

        public Ship Ship
        {
            // Built from IdShip on first read and cached; without IdShip null is returned and
            // nothing is cached.
            get { return _Ship ?? (IdShip.HasValue ? (_Ship = new Ship(IdShip.Value)) : null); }
            set { _Ship = value; RaisePropertyChanged(() => Ship); }
        }

        /// <summary>Резерв, из которого делается расход (не хранится)</summary>
        public IStoreReserve StoreReserve { get { return _StoreReserve; } set { _StoreReserve = value; RaisePropertyChanged(() => StoreReserve); } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship, ChangingEntitySpecificity.ExportImportType.OneWay, true); }
        }

        #endregion

        #region Конструкторы

        public PMS_StoreInventoryRecord() : base(EntitySetName) { }
        public PMS_StoreInventoryRecord(int id) : base(EntitySetName, id) { }
        internal PMS_StoreInventoryRecord(pms_StoreInventoryRecord entity) : base(EntitySetName, entity) { }
        internal PMS_StoreInventoryRecord(pms_StoreInventoryRecord entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when the id is missing; change info and the store item are included
            // for their getters.
            _entity = _context.pms_StoreInventoryRecords.Include(ChangeInfoRecord.EntityName).Include(PMS_StoreItem.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_StoreInventoryRecord() as T;
        }

        #endregion

        #region Приход и расход

        /// <summary>
        /// Приход на склад: the store item (read again) grows by Number and is stamped by
        /// updateChangeInfo; the record is added, in one transaction.
        /// </summary>
        public void DoReception(UpdateChangeInfoForEntity updateChangeInfo)
        {
            ExecuteInTransaction(list =>
            {
                // The store item is read again rather than taken from StoreItem, stamped by the
                // callback, increased by Number with this record, and its context added to the
                // transaction list.
                PMS_StoreItem storeItem = new PMS_StoreItem(IdStoreItem);
                updateChangeInfo(storeItem, true);
                storeItem.DoReceptionInTransact(Number, this, ref list);
                list.Add(new UsedContext(storeItem.GetContext(), true));
                StoreItem = storeItem;
            });
        }

        /// <summary>
        /// Расход со склада. The store item is read again: when less than Number is free (with the
        /// reserve the consumption is made from, which is released by Number) nothing is written,
        /// StoreItem gets the actual figures and false is returned.
        /// </summary>
        public bool DoConsumption()
        {
            // Free stock is counted on a freshly read item; a reserve being consumed adds back its
            // own quantity. Example: Number 10, free 6, reserve 5 gives 11, enough; with no
            // reserve 6 is short and false is returned.
            PMS_StoreItem storeItem = new PMS_StoreItem(IdStoreItem);
            storeItem.CountReserve();
            decimal available = storeItem.FreeReserveCount + (StoreReserve != null ? StoreReserve.Number : 0);
            if (Number > available)
            {
                // On failure the held StoreItem gets the current Number and ReserveCount so
                // callers see real stock, and the fresh item's context is disposed.
                if (StoreItem != null)
                {
                    StoreItem.Number = storeItem.Number;
                    StoreItem.ReserveCount = storeItem.ReserveCount;
                }
                storeItem.DisposeContext();
                return false;
            }

            ExecuteInTransaction(list =>
            {
                // The reserve is released by Number but never by more than it holds: with reserve
                // 5 and Number 10 it drops by 5.
                if (StoreReserve != null)
                    StoreReserve.Reserve(-Math.Min(Number, StoreReserve.Number));
                storeItem.DoConsumptionInTransact(Number, this, ref list);
                list.Add(new UsedContext(storeItem.GetContext(), true));
            });
            // StoreItem is replaced only after a successful consumption.
            StoreItem = storeItem;
            return true;
        }

        #endregion

        #region Выборки

        /// <summary>
        /// Includes change info, the job history record with its job and the requisition item with
        /// its requisition, so Job and SpareRequisition can be filled.
        /// </summary>
        static ObjectQuery<pms_StoreInventoryRecord> FullInfo(MainContext context)
        {
            return context.pms_StoreInventoryRecords.Include(ChangeInfoRecord.EntityName)
                .Include(string.Format("{0}.{1}", "pms_JobHistoryRecord", PMS_Job.EntityName))
                .Include(string.Format("{0}.{1}", "pms_SpareOrderItem", "pms_Requisition"));
        }

        /// <summary>
        /// Записи журнала позиции склада с dateFrom по dateTo включительно (по дате), newest first;
        /// with onlyConsumption only the consumptions.
        /// </summary>
        public static ObservableCollection<PMS_StoreInventoryRecord> GetForStoreItemByPeriod(PMS_StoreItem storeItem, DateTime dateFrom, DateTime dateTo, bool onlyConsumption)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = storeItem.Id;
                // Both bounds are cut to midnight and the upper bound moved one day on with a
                // strict comparison, so every time on the dateTo day is included.
                DateTime from = dateFrom.Date, to = dateTo.Date.AddDays(1);
                IQueryable<pms_StoreInventoryRecord> query = FullInfo(context).Where(item => item.IdStoreItem == id && item.Date >= from && item.Date < to);
                if (onlyConsumption) query = query.Where(item => item.IsConsumption);
                // Newest date first, ties broken by the higher Id; each record gets the given
                // store item as StoreItem.
                return new ObservableCollection<PMS_StoreInventoryRecord>(query.OrderByDescending(item => item.Date).ThenByDescending(item => item.Id).ToList()
                    .Select(item => new PMS_StoreInventoryRecord(item) { StoreItem = storeItem }));
            }
        }

        /// <summary>Расходы склада при выполнении работы (запись журнала работ), с позициями склада и деталями</summary>
        public static ObservableCollection<PMS_StoreInventoryRecord> GetForJobHistoryRecord(PMS_JobHistoryRecord record)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = record.Id;
                // All records with this job history record id, with store item and its library
                // spare; job and requisition are not included, so Job and SpareRequisition stay
                // null.
                return new ObservableCollection<PMS_StoreInventoryRecord>(context.pms_StoreInventoryRecords.Include(ChangeInfoRecord.EntityName)
                    .Include(string.Format("{0}.{1}", PMS_StoreItem.EntityName, PMS_SpareLib.EntityName))
                    .Where(item => item.IdJobHistoryRecord == id).ToList()
                    .Select(item => new PMS_StoreInventoryRecord(item)));
            }
        }

        #endregion
    }
}
