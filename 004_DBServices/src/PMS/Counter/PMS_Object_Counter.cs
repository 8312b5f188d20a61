/*
 * Wraps a pms_Object_Counter row, the link between an object, the counter type it needs and, once
 * assigned, a ship counter. The related object, counter and type are wrapped only from references
 * loaded with the row and then cached; setting an id clears the matching cache. Static queries
 * build on FullInfo when counter and type details are needed, and Load wraps the materialized
 * rows. Deleting an object's links runs inside the caller's transaction through the shared list of
 * used contexts.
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
    /// Счетчик объекта: тип счетчика, нужный объекту, и счетчик судна, назначенный ему. Пока
    /// счетчик не назначен (IdCounter = null), это макет счетчика.
    /// </summary>
    public class PMS_Object_Counter : PMS_ChangingEntity<pms_Object_Counter>, PMS_ICanExportToCompany
    {
        /// <summary>Имя набора и навигационного свойства объекта (pms_Object.pms_Object_Counters)</summary>
        internal static string EntitySetName { get { return "pms_Object_Counters"; } }
        internal static string EntityName { get { return "pms_Object_Counter"; } }

        /// <summary>
        /// Cached wrappers, built only from references loaded with the entity; no getter here
        /// queries the database.
        /// </summary>
        private PMS_Object _Object;
        private PMS_Counter _Counter;
        private PMS_CounterType _CounterType;

        public int IdObject
        {
            get { return _entity.IdObject; }
            set { _entity.IdObject = value; RaisePropertyChanged(() => IdObject); }
        }

        public int? IdCounter
        {
            get { return _entity.IdCounter; }
            // Clearing _Counter and raising IsCounterMaket keep the maket flag and the linked
            // counter in step with the new id; null makes the link a maket again.
            set { _entity.IdCounter = value; _Counter = null; RaisePropertyChanged(() => IdCounter); RaisePropertyChanged(() => IsCounterMaket); }
        }

        public int IdCounterType
        {
            get { return _entity.IdCounterType; }
            set { _entity.IdCounterType = value; _CounterType = null; RaisePropertyChanged(() => IdCounterType); }
        }

        /// <summary>Макет: тип счетчика задан, счетчик не назначен</summary>
        public bool IsCounterMaket { get { return !IdCounter.HasValue; } }

        public PMS_Object Object
        {
            get
            {
                if (_Object == null && _entity.pms_ObjectReference.IsLoaded && _entity.pms_Object != null)
                    _Object = new PMS_Object(_entity.pms_Object);
                return _Object;
            }
            set { _Object = value; RaisePropertyChanged(() => Object); }
        }

        public PMS_Counter Counter
        {
            get
            {
                // A maket has no counter, so IdCounter is checked before the reference.
                if (_Counter == null && IdCounter.HasValue && _entity.pms_CounterReference.IsLoaded && _entity.pms_Counter != null)
                    _Counter = new PMS_Counter(_entity.pms_Counter);
                return _Counter;
            }
            set { _Counter = value; RaisePropertyChanged(() => Counter); }
        }

        public PMS_CounterType CounterType
        {
            get
            {
                if (_CounterType == null && _entity.pms_CounterTypeReference.IsLoaded && _entity.pms_CounterType != null)
                    _CounterType = new PMS_CounterType(_entity.pms_CounterType);
                return _CounterType;
            }
            set { _CounterType = value; RaisePropertyChanged(() => CounterType); }
        }

        /// <summary>
        /// The names and unit of the linked counter and of its type, as far as they are loaded.
        /// </summary>
        public string CounterName { get { return Counter != null ? Counter.Name : null; } }
        public string CounterTypeName { get { return CounterType != null ? CounterType.Name : null; } }
        /// <summary>
        /// The unit comes from the counter type; the name and unit values are null when the needed
        /// reference was not loaded.
        /// </summary>
        public string Unit { get { return CounterType != null ? CounterType.Unit : null; } }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Object_Counter; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, true); }
        }

        public PMS_Object_Counter() : base(EntitySetName) { }
        public PMS_Object_Counter(int id) : base(EntitySetName, id) { }
        internal PMS_Object_Counter(pms_Object_Counter entity) : base(EntitySetName, entity) { }
        internal PMS_Object_Counter(pms_Object_Counter entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Read through FullInfo so the counter and type are available at once.
            _entity = FullInfo(_context.pms_Object_Counters).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_Object_Counter() as T;
        }

        static ObjectQuery<pms_Object_Counter> FullInfo(ObjectQuery<pms_Object_Counter> query)
        {
            // Includes change info, the ship counter and the counter type, so Counter, CounterType
            // and the name properties work after the context is disposed.
            return query.Include(ChangeInfoRecord.EntityName).Include(PMS_Counter.EntityName).Include(PMS_CounterType.EntityName);
        }

        /// <summary>Используется ли счетчик объекта периодами работ</summary>
        public bool IsUsedInJobsPeriods()
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = Id;
                // Matches job periods that refer to this link by its own id, unlike
                // PMS_Counter.IsUsedInJobsPeriods, which matches through the link's counter.
                return context.pms_JobPeriods.Any(item => item.IdObjCounter == id);
            }
        }

        #region Выборки

        static List<PMS_Object_Counter> Load(IQueryable<pms_Object_Counter> query)
        {
            // Materialized before wrapping, so the constructor call stays out of the store query.
            return query.ToList().Select(item => new PMS_Object_Counter(item)).ToList();
        }

        public static ObservableCollection<PMS_Object_Counter> GetForObject(PMS_Object obj)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = obj.Id;
                // Only change info is included, so Counter and CounterType stay null on these
                // links.
                return new ObservableCollection<PMS_Object_Counter>(Load(context.pms_Object_Counters.Include(ChangeInfoRecord.EntityName).Where(item => item.IdObject == id)));
            }
        }

        /// <summary>Назначенные счетчики объекта (без макетов) с их счетчиками</summary>
        public static List<PMS_Object_Counter> GetForObjectWithCounters(PMS_Object obj)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = obj.Id;
                return Load(FullInfo(context.pms_Object_Counters).Where(item => item.IdObject == id && item.IdCounter != null));
            }
        }

        /// <summary>Счетчики объекта с их счетчиками и типами; макеты - только при withMakets</summary>
        public static ObservableCollection<PMS_Object_Counter> GetAllForObjectWithFullInfo(PMS_Object obj, bool withMakets)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = obj.Id;
                IQueryable<pms_Object_Counter> query = FullInfo(context.pms_Object_Counters).Where(item => item.IdObject == id);
                if (!withMakets) query = query.Where(item => item.IdCounter != null);
                // Sorted in memory by type name; links without a loaded type come first, since
                // null sorts before any string.
                return new ObservableCollection<PMS_Object_Counter>(Load(query).OrderBy(item => item.CounterType != null ? item.CounterType.Name : null));
            }
        }

        /// <summary>
        /// Макеты счетчиков (счетчик не назначен) объектов судна в указанных разделах (all when null)
        /// </summary>
        public static List<PMS_Object_Counter> GetAllForShipWithoutCounters(int? shipId, List<int> partitions)
        {
            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<pms_Object_Counter> query = FullInfo(context.pms_Object_Counters).Include(PMS_Object.EntityName)
                    .Where(item => item.IdCounter == null && item.pms_Object.IdShip == shipId);
                if (partitions != null)
                    query = query.Where(item => item.pms_Object.IdPartition == null || partitions.Contains(item.pms_Object.IdPartition.Value));
                return Load(query);
            }
        }

        /// <summary>Счетчик объекта с этим типом; onlyMakets - только если счетчик не назначен</summary>
        public static PMS_Object_Counter GetByCounterTypeForObject(int idCounterType, int idObject, bool onlyMakets)
        {
            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<pms_Object_Counter> query = FullInfo(context.pms_Object_Counters)
                    .Where(item => item.IdObject == idObject && item.IdCounterType == idCounterType);
                if (onlyMakets) query = query.Where(item => item.IdCounter == null);
                // With no ordering, the store decides which row comes back when several links
                // share the type.
                pms_Object_Counter entity = query.FirstOrDefault();
                return entity != null ? new PMS_Object_Counter(entity) : null;
            }
        }

        #endregion

        /// <summary>
        /// Deletes the object's counters; for a waiting (not yet accepted) object no remove
        /// command is needed, else one is added where the other side has the counter.
        /// </summary>
        internal static void DeleteObjectCounterListInTransact(List<PMS_Object_Counter> list, bool isObjectWaiting, ref List<UsedContext> listUsedContext)
        {
            foreach (PMS_Object_Counter objectCounter in list)
            {
                // For an object still waiting, no remove command is added; otherwise
                // AddRemovingCommandIfRequiredInTransact decides whether one is needed before the
                // link is deleted.
                if (!isObjectWaiting)
                    RemoveCommandManager.AddRemovingCommandIfRequiredInTransact(objectCounter, false, null, ref listUsedContext);
                objectCounter.DeleteWithImitatorInTransact(ref listUsedContext);
            }
        }
    }
}
