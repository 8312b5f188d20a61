/*
 * Wraps a pms_Counter row as a ship counter whose current value is its newest log reading, and
 * gathers the queries and transactional changes around it. Instance properties write straight to
 * the wrapped entity and raise change notifications; the related type, partition and last reading
 * are cached in fields, and setting an id clears the matching cache. Every static query starts
 * from ShipCounters, some narrow it with ByPartition and other filters, and all pass through Load,
 * which sorts by name and can fetch each last reading. Changes to several counters run in one
 * ExecuteInTransaction call, where the instance ...InTransact methods share one list of used
 * contexts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Objects;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Счетчик судна (наработка, пробег): его показания ведутся записями лога, объекты судна
    /// ссылаются на него через PMS_Object_Counter.
    /// </summary>
    public class PMS_Counter : PMS_ChangingEntity<pms_Counter>, PMS_IIsOwnedByShip, PMS_ICanExportToCompany
    {
        /// <summary>
        /// Entity set name handed to the base constructors; EntityName is the include path other
        /// classes use, as PMS_Object_Counter.FullInfo does.
        /// </summary>
        internal static string EntitySetName { get { return "pms_Counters"; } }
        internal static string EntityName { get { return "pms_Counter"; } }

        /// <summary>Среднее число дней в месяце (365.25 / 12), для пересчета средней наработки</summary>
        public const decimal AverageMonthlyNumberOfDays = 30.4375m;

        /// <summary>
        /// Wrappers are cached on first read, and the IdType and IdPartition setters clear their
        /// cache so the next read matches the new id. _LastLogRecord is filled only through
        /// LoadLastLogRecord or the setter.
        /// </summary>
        private PMS_CounterType _CounterType;
        private PMS_Partition _Partition;
        private PMS_CounterLogRecord _LastLogRecord;

        #region Свойства

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        public int IdType
        {
            get { return _entity.IdType; }
            // Clearing _CounterType makes CounterType look the type up again by the new id; the
            // CounterType setter, in turn, does not change IdType.
            set { _entity.IdType = value; _CounterType = null; RaisePropertyChanged(() => IdType); }
        }

        public int? IdPartition
        {
            get { return _entity.IdPartition; }
            // Clearing the cache alone does not reload anything: Partition rebuilds only from a
            // reference loaded with the entity.
            set { _entity.IdPartition = value; _Partition = null; RaisePropertyChanged(() => IdPartition); }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        /// <summary>Основной счетчик судна (показывается в сводках)</summary>
        public bool IsMain
        {
            get { return _entity.IsMain; }
            set { _entity.IsMain = value; RaisePropertyChanged(() => IsMain); }
        }

        /// <summary>Тип счетчика; from the loaded reference, else read by IdType</summary>
        public PMS_CounterType CounterType
        {
            get
            {
                // Sources are tried in order: the cached wrapper, then the reference loaded with
                // the entity (createContextAndEntity and ShipCounters include it), then a separate
                // query by IdType. With IdType 0 nothing is queried and null is returned.
                if (_CounterType == null)
                {
                    if (_entity.pms_CounterTypeReference.IsLoaded && _entity.pms_CounterType != null)
                        _CounterType = new PMS_CounterType(_entity.pms_CounterType);
                    else if (IdType != 0)
                        using (MainContext context = CreateCurrentContext())
                        {
                            // Copied to a local so the query gets a plain value; Single throws
                            // when no type has this id.
                            int idType = IdType;
                            _CounterType = new PMS_CounterType(context.pms_CounterTypes.Single(item => item.Id == idType));
                        }
                }
                return _CounterType;
            }
            set { _CounterType = value; RaisePropertyChanged(() => CounterType); }
        }

        /// <summary>Раздел счетчика; null while not loaded with the counter</summary>
        public PMS_Partition Partition
        {
            get
            {
                // No query is made here, so a partition shows only for counters read with it
                // included, as GetAllForShipWithPartitionInfoForEdit does.
                if (_Partition == null && IdPartition.HasValue && _entity.pms_PartitionReference.IsLoaded && _entity.pms_Partition != null)
                    _Partition = new PMS_Partition(_entity.pms_Partition);
                return _Partition;
            }
            set { _Partition = value; RaisePropertyChanged(() => Partition); }
        }

        /// <summary>Последняя запись лога (последнее показание); null until LoadLastLogRecord</summary>
        public PMS_CounterLogRecord LastLogRecord
        {
            get { return _LastLogRecord; }
            set
            {
                // Value and ReadoutValue are computed from this record, so their notifications are
                // raised as well.
                _LastLogRecord = value;
                RaisePropertyChanged(() => LastLogRecord);
                RaisePropertyChanged(() => Value);
                RaisePropertyChanged(() => ReadoutValue);
            }
        }

        /// <summary>Текущее значение счетчика (последнее показание); 0 without readings</summary>
        public decimal Value { get { return LastLogRecord != null ? LastLogRecord.Value : 0; } }

        /// <summary>Дата последнего показания; null without readings</summary>
        public DateTime? ReadoutValue { get { return LastLogRecord != null ? LastLogRecord.ReadoutDate : (DateTime?)null; } }

        /// <summary>Средняя наработка за месяц (column of pms_Counter); null until CalcAverageCounterValues fills it and it is saved</summary>
        public decimal? AverageValuePerMonth
        {
            get { return _entity.AverageValuePerMonth; }
            set { _entity.AverageValuePerMonth = value; RaisePropertyChanged(() => AverageValuePerMonth); }
        }

        /// <summary>Ссылки объектов на счетчик (для добавления вместе с ним)</summary>
        public List<PMS_Object_Counter> ObjectCounterList { get; set; }

        /// <summary>Назначен ли счетчик какому-либо объекту</summary>
        public bool IsUsedByObject
        {
            get
            {
                // Each read is a fresh query for links in pms_Object_Counters; nothing is cached.
                using (MainContext context = CreateCurrentContext())
                {
                    int id = Id;
                    return context.pms_Object_Counters.Any(item => item.IdCounter == id);
                }
            }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Counter; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship, ChangingEntitySpecificity.ExportImportType.OneWay, true); }
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// A new counter starts active; the other constructors take IsActive from the stored row.
        /// </summary>
        public PMS_Counter() : base(EntitySetName) { _entity.IsActive = true; }
        public PMS_Counter(int id) : base(EntitySetName, id) { }
        internal PMS_Counter(pms_Counter entity) : base(EntitySetName, entity) { }
        internal PMS_Counter(pms_Counter entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Change info and counter type are included so CounterType can be built without a
            // second query.
            _entity = _context.pms_Counters.Include(ChangeInfoRecord.EntityName).Include(PMS_CounterType.EntityName)
                .Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            // Returns a fresh, unsaved counter, not a copy of this one.
            return new PMS_Counter() as T;
        }

        #endregion

        #region Показания

        public void LoadLastLogRecord()
        {
            // Goes through the setter, so Value and ReadoutValue notify too; each call reads one
            // counter's reading.
            LastLogRecord = PMS_CounterLogRecord.GetLastRecordForCounter(this);
        }

        /// <summary>Есть ли выполнения работ, в которых учтены показания счетчика</summary>
        public bool HasRelatedWithJobHistory()
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = Id;
                // True when any job-history counter record refers to this counter.
                return context.pms_JobHistoryCounterRecords.Any(item => item.IdCounter == id);
            }
        }

        /// <summary>Используется ли счетчик в периодах работ</summary>
        public bool IsUsedInJobsPeriods()
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = Id;
                // A job period refers to an object link, so the match goes through that link's
                // IdCounter.
                return context.pms_JobPeriods.Any(item => item.pms_Object_Counter.IdCounter == id);
            }
        }

        /// <summary>
        /// The counter is kept but deactivated, and its readings are removed (a counter the
        /// company deleted must not keep the ship's readings).
        /// </summary>
        public void SetUnActiveAndDeleteLog()
        {
            // Gives the internal overload a transaction of its own; callers already inside one use
            // the ref overload.
            ExecuteInTransaction(list => SetUnActiveAndDeleteLog(ref list));
        }

        internal void SetUnActiveAndDeleteLog(ref List<UsedContext> listUsedContext)
        {
            MainContext context = EnsureContext();
            int id = Id;
            // Readings are read into a list and then each is marked deleted in the context from
            // EnsureContext; IsActive is set afterwards and SaveInTransact follows.
            foreach (pms_CounterLogRecord record in context.pms_CounterLogRecords.Where(item => item.IdCounter == id).ToList())
                context.DeleteObject(record);
            IsActive = false;
            SaveInTransact(ref listUsedContext);
        }

        /// <summary>
        /// Average monthly increase over the last year of readings (or the readings there are):
        /// increase divided by the days between the first and the last reading, times the days of
        /// an average month. Null when fewer than two readings or one day.
        /// </summary>
        internal decimal? CalcAverageValuePerMonth(List<pms_CounterLogRecord> records)
        {
            // Needs at least two readings, in ascending date order as CalcAverageCounterValues
            // sorts them.
            if (records.Count < 2) return null;
            pms_CounterLogRecord first = records.First(), last = records.Last();
            decimal increase = 0;
            for (int i = 1; i < records.Count; i++)
                increase += records[i].IsReset ? records[i].Value : Math.Max(0, records[i].Value - records[i - 1].Value);
            // Only dates count, so the time of day is ignored; readings on one day give 0 days and
            // a null result, and out-of-order input gives a negative span and null as well.
            decimal days = (decimal)(last.ReadoutDate.Date - first.ReadoutDate.Date).TotalDays;
            if (days < 1) return null;
            // Continuing the example over 60 days: 90 / 60 = 1.5 a day, times 30.4375 gives
            // 45.65625 per month.
            return increase / days * AverageMonthlyNumberOfDays;
        }

        #endregion

        #region Выборки

        static List<PMS_Counter> Load(MainContext context, IQueryable<pms_Counter> query, bool loadLastLogRecord)
        {
            // Sorted by name in the store, materialized, then wrapped; wrapping after ToList keeps
            // the constructor call out of the LINQ to Entities query.
            List<PMS_Counter> list = query.OrderBy(item => item.Name).ToList().Select(item => new PMS_Counter(item)).ToList();
            if (loadLastLogRecord)
                foreach (PMS_Counter counter in list) counter.LoadLastLogRecord();
            return list;
        }

        static IQueryable<pms_Counter> ShipCounters(MainContext context, int? shipId)
        {
            IQueryable<pms_Counter> query = context.pms_Counters.Include(ChangeInfoRecord.EntityName).Include(PMS_CounterType.EntityName);
            // A null shipId selects the counters with no ship, not all counters.
            return shipId.HasValue ? query.Where(item => item.IdShip == shipId.Value) : query.Where(item => item.IdShip == null);
        }

        public static List<PMS_Counter> GetAllForShip(int? shipId)
        {
            using (MainContext context = CreateCurrentContext())
                return Load(context, ShipCounters(context, shipId), false);
        }

        /// <summary>Счетчики судна с их разделами, для редактирования</summary>
        public static List<PMS_Counter> GetAllForShipWithPartitionInfoForEdit(int? shipId)
        {
            using (MainContext context = CreateCurrentContext())
                return Load(context, ((ObjectQuery<pms_Counter>)ShipCounters(context, shipId)).Include(PMS_Partition.EntityName), false);
        }

        static IQueryable<pms_Counter> ByPartition(IQueryable<pms_Counter> query, bool allPartitions, int? idPartition, List<int> availablePartitions)
        {
            // allPartitions skips the partition filter; otherwise a null idPartition selects the
            // counters without a partition.
            if (!allPartitions)
                query = idPartition.HasValue ? query.Where(item => item.IdPartition == idPartition.Value) : query.Where(item => item.IdPartition == null);
            if (availablePartitions != null)
                query = query.Where(item => item.IdPartition == null || availablePartitions.Contains(item.IdPartition.Value));
            return query;
        }

        /// <summary>
        /// Счетчики раздела (всех разделов, без раздела) среди доступных пользователю; with
        /// onlyActive, the inactive ones are left out.
        /// </summary>
        public static List<PMS_Counter> GetForPartitionOfShip(int? shipId, EntityItem<PMS_Partition> partition, List<int> availablePartitions, bool onlyActive)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // TypeItem.All lifts the partition filter, Specific filters by IdItem, and any
                // other Type selects the counters without a partition.
                IQueryable<pms_Counter> query = ByPartition(ShipCounters(context, shipId), partition.Type == TypeItem.All,
                    partition.Type == TypeItem.Specific ? partition.IdItem : (int?)null, availablePartitions);
                if (onlyActive) query = query.Where(item => item.IsActive);
                return Load(context, query, false);
            }
        }

        /// <summary>
        /// Действующие счетчики раздела с последними показаниями; with onlyMain, only the main
        /// counters.
        /// </summary>
        public static List<PMS_Counter> GetWithCurrentValueForPartitionsOfShip(int? shipId, bool allPartitions, PMS_Partition partition, List<int> availablePartitions, bool onlyMain)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Inactive counters are always left out here; a null partition with allPartitions
                // false gives the counters without a partition.
                IQueryable<pms_Counter> query = ByPartition(ShipCounters(context, shipId).Where(item => item.IsActive), allPartitions,
                    partition != null ? partition.Id : (int?)null, availablePartitions);
                if (onlyMain) query = query.Where(item => item.IsMain);
                return Load(context, query, true);
            }
        }

        /// <summary>
        /// Действующие счетчики судна объекта с этим типом; with hideLinkedCounters, those the
        /// object already has are left out.
        /// </summary>
        public static List<PMS_Counter> GetByTypeForObject(PMS_CounterType counterType, PMS_Object obj, bool hideLinkedCounters)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int idType = counterType.Id, idObject = obj.Id;
                // Active counters of the given type on the object's ship, or with no ship when the
                // object's IdShip is null.
                IQueryable<pms_Counter> query = ShipCounters(context, obj.IdShip).Where(item => item.IdType == idType && item.IsActive);
                if (hideLinkedCounters)
                    query = query.Where(item => !item.pms_Object_Counters.Any(oc => oc.IdObject == idObject));
                return Load(context, query, true);
            }
        }

        #endregion

        #region Изменение списков

        /// <summary>Добавляет счетчики (с их ссылками объектов) в одной транзакции</summary>
        public static void AddCounters(List<PMS_Counter> counters)
        {
            ExecuteInTransaction(list =>
            {
                // All counters and their links share the transaction's list of used contexts.
                foreach (PMS_Counter counter in counters)
                    counter.AddWithObjectCountersInTransact(ref list);
            });
        }

        internal void AddWithObjectCountersInTransact(ref List<UsedContext> listUsedContext)
        {
            // The counter is added first so its Id can be copied into each link before that link
            // is added.
            AddInTransact(ref listUsedContext);
            if (ObjectCounterList != null)
                foreach (PMS_Object_Counter objectCounter in ObjectCounterList)
                {
                    objectCounter.IdCounter = Id;
                    objectCounter.AddInTransact(ref listUsedContext);
                }
        }

        /// <summary>
        /// Saves the changed counters in one transaction; wasChanged tells whether any was.
        /// </summary>
        public static void SaveCounterValues(List<PMS_Counter> counters, ref bool wasChanged)
        {
            // Only counters with changed properties are saved; an empty or unchanged list sets
            // wasChanged to false and opens no transaction.
            List<PMS_Counter> changed = counters.Where(item => item.WasPropertiesValuesChanged).ToList();
            wasChanged = changed.Count > 0;
            if (!wasChanged) return;
            ExecuteInTransaction(list =>
            {
                foreach (PMS_Counter counter in changed)
                {
                    // A counter without a context is attached to a new one before it is saved.
                    if (counter.GetContext() == null) counter.AttachEntityToNewContext();
                    counter.SaveInTransact(ref list);
                }
            });
        }

        /// <summary>Рассчитывает среднюю наработку за месяц по показаниям последнего года</summary>
        public static void CalcAverageCounterValues(List<PMS_Counter> counters)
        {
            // The window starts one year before today at midnight, and readings on or after that
            // moment count.
            DateTime from = DateTime.Today.AddYears(-1);
            using (MainContext context = CreateCurrentContext())
            {
                foreach (PMS_Counter counter in counters)
                {
                    int id = counter.Id;
                    List<pms_CounterLogRecord> records = context.pms_CounterLogRecords
                        .Where(item => item.IdCounter == id && item.ReadoutDate >= from)
                        .OrderBy(item => item.ReadoutDate).ThenBy(item => item.Id).ToList();
                    // Only the property is set here; storing it needs a later save such as
                    // SaveCounterValues.
                    counter.AverageValuePerMonth = counter.CalcAverageValuePerMonth(records);
                }
            }
        }

        /// <summary>
        /// Deletes the counter with its readings and object links; with deleteWithImitator the
        /// stored row is removed through an imitator, else through this object.
        /// </summary>
        public static void Delete(PMS_Counter counter, bool deleteWithImitator)
        {
            ExecuteInTransaction(list =>
            {
                // Dependents go first, so no reading or link still points at the counter when its
                // row is deleted.
                counter.DeleteDependentsInTransact(ref list);
                if (deleteWithImitator) counter.DeleteWithImitatorInTransact(ref list);
                else counter.DeleteInTransact(ref list);
            });
        }

        internal void DeleteDependentsInTransact(ref List<UsedContext> listUsedContext)
        {
            // Works in a new context of its own and saves it at once; that context is then handed
            // to the transaction's list.
            MainContext context = CreateCurrentContext();
            int id = Id;
            foreach (pms_CounterLogRecord record in context.pms_CounterLogRecords.Where(item => item.IdCounter == id).ToList())
            {
                context.DeleteObject(record);
                // Each reading's change-info row is removed with it; Single throws when that row
                // is missing.
                context.DeleteObject(context.C_ChangeInfos.Single(ci => ci.Id == record.IdChangeInfo));
            }
            foreach (pms_Object_Counter objectCounter in context.pms_Object_Counters.Where(item => item.IdCounter == id).ToList())
                objectCounter.IdCounter = null;
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            listUsedContext.Add(new UsedContext(context, true));
        }

        #endregion

        public override string ToString()
        {
            // The name is the display text, and null when the counter has no name.
            return Name;
        }
    }
}
