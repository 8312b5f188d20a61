using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Objects;
using System.Linq;
using BaseLib;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Позиция склада: запасная часть (библиотеки, на судне - запасная часть судна), количество на
    /// складе, минимальный остаток, раздел и место хранения. Reserves for ships and job plans are
    /// kept apart (PMS_StoreReserve, PMS_StoreReserveForJobPlan).
    /// </summary>
    public class PMS_StoreItem : PMS_ChangingEntity<pms_StoreItem>, PMS_IIsOwnedByShip, PMS_ICanExportToCompany
    {
        /// <summary>Имя набора и навигационного свойства запасной части (pms_SpareLib.pms_StoreItems)</summary>
        internal static string EntitySetName { get { return "pms_StoreItems"; } }
        internal static string EntityName { get { return "pms_StoreItem"; } }

        private readonly bool _UseNumberMinAdditionaly;
        private bool? _IsNumberMinForShipStore;
        private decimal _RequiredNumberForObjects;
        private decimal _ReserveCount;
        private ObservableCollection<PMS_StoreInventoryRecord> _StoreInventoryRecords;
        private PMS_StoreSection _Section;
        private PMS_SpareLib _SpareLib;
        private PMS_Spare_Ship _SpareShip;

        #region Свойства

        /// <summary>Id запасной части судна</summary>
        public int? IdSpare_Ship
        {
            get { return _entity.IdSpare; }
            set { _entity.IdSpare = value; _SpareShip = null; RaisePropertyChanged(() => IdSpare_Ship); }
        }

        public int IdSpareLib
        {
            get { return _entity.IdSpareLib; }
            set { _entity.IdSpareLib = value; _SpareLib = null; RaisePropertyChanged(() => IdSpareLib); }
        }

        public int? IdStoreSection
        {
            get { return _entity.IdStoreSection; }
            set { _entity.IdStoreSection = value; _Section = null; RaisePropertyChanged(() => IdStoreSection); RaisePropertyChanged(() => IsInStoreSection); }
        }

        /// <summary>Место хранения</summary>
        public int? IdLocation
        {
            get { return _entity.IdStoreLocation; }
            set { _entity.IdStoreLocation = value; RaisePropertyChanged(() => IdLocation); }
        }

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        /// <summary>Количество на складе</summary>
        public decimal Number
        {
            get { return _entity.Number; }
            set { _entity.Number = value; RaisePropertyChanged(() => Number); RaisePropertyChanged(() => FreeReserveCount); }
        }

        /// <summary>
        /// Дополнительно требуемое количество (сверх потребного для объектов); null is kept as 0.
        /// </summary>
        public decimal NumberMinAdditionaly
        {
            get { return _entity.NumberMinAdditionaly ?? 0; }
            set { _entity.NumberMinAdditionaly = value; RaisePropertyChanged(() => NumberMinAdditionaly); RaisePropertyChanged(() => NumberMin); }
        }

        /// <summary>Потребное количество для объектов судна (filled by CountNumberMin)</summary>
        public decimal RequiredNumberForObjects
        {
            get { return _RequiredNumberForObjects; }
            private set { _RequiredNumberForObjects = value; RaisePropertyChanged(() => RequiredNumberForObjects); RaisePropertyChanged(() => NumberMin); }
        }

        /// <summary>
        /// Минимальный остаток (требуется всего). A ship store needs what its ship's objects require,
        /// plus the additional number unless the company disallows the ship's own minimum; the
        /// company store needs its additional number.
        /// </summary>
        public decimal NumberMin
        {
            get
            {
                bool forShipStore = _IsNumberMinForShipStore ?? IdShip.HasValue;
                return forShipStore
                    ? RequiredNumberForObjects + (_UseNumberMinAdditionaly ? NumberMinAdditionaly : 0)
                    : NumberMinAdditionaly;
            }
        }

        public string Note
        {
            get { return _entity.Note; }
            set { _entity.Note = value; RaisePropertyChanged(() => Note); }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        public bool IsInStoreSection { get { return IdStoreSection.HasValue; } }

        /// <summary>Зарезервировано (для судов и планов работ); filled by CountReserve</summary>
        public decimal ReserveCount
        {
            get { return _ReserveCount; }
            set { _ReserveCount = value; RaisePropertyChanged(() => ReserveCount); RaisePropertyChanged(() => FreeReserveCount); }
        }

        /// <summary>Свободно для резервирования: на складе минус зарезервировано (не меньше нуля)</summary>
        public decimal FreeReserveCount { get { return Math.Max(0, Number - ReserveCount); } }

        /// <summary>Ниже ли остаток минимального</summary>
        public bool IsBelowNumberMin { get { return Number < NumberMin; } }

        /// <summary>Недостаточно на складе: меньше минимального остатка</summary>
        public bool IsInsufficient { get { return IsBelowNumberMin; } }

        /// <summary>Записи журнала склада за период (for the inventory reports)</summary>
        public ObservableCollection<PMS_StoreInventoryRecord> StoreInventoryRecords
        {
            get { return _StoreInventoryRecords; }
            set { _StoreInventoryRecords = value; RaisePropertyChanged(() => StoreInventoryRecords); }
        }

        public PMS_StoreSection Section
        {
            get
            {
                if (_Section == null && IdStoreSection.HasValue && _entity.pms_StoreSectionReference.IsLoaded && _entity.pms_StoreSection != null)
                    _Section = new PMS_StoreSection(_entity.pms_StoreSection);
                return _Section;
            }
            set { _Section = value; IdStoreSection = value != null ? value.Id : (int?)null; _Section = value; RaisePropertyChanged(() => Section); }
        }

        public PMS_SpareLib SpareLib
        {
            get
            {
                if (_SpareLib == null)
                {
                    if (_entity.pms_SpareLibReference.IsLoaded && _entity.pms_SpareLib != null) _SpareLib = new PMS_SpareLib(_entity.pms_SpareLib);
                    else if (IdSpareLib != 0) _SpareLib = new PMS_SpareLib(IdSpareLib);
                }
                return _SpareLib;
            }
            set { _SpareLib = value; if (value != null) _entity.IdSpareLib = value.Id; RaisePropertyChanged(() => SpareLib); }
        }

        public PMS_Spare_Ship SpareShip
        {
            get
            {
                if (_SpareShip == null && IdSpare_Ship.HasValue)
                {
                    if (_entity.pms_Spare_ShipReference.IsLoaded && _entity.pms_Spare_Ship != null) _SpareShip = new PMS_Spare_Ship(_entity.pms_Spare_Ship);
                    else _SpareShip = new PMS_Spare_Ship(IdSpare_Ship.Value);
                }
                return _SpareShip;
            }
            set { _SpareShip = value; _entity.IdSpare = value != null ? value.Id : (int?)null; RaisePropertyChanged(() => SpareShip); }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.StoreItem; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship, ChangingEntitySpecificity.ExportImportType.OneWay, true); }
        }

        #endregion

        #region Конструкторы

        public PMS_StoreItem() : this(false) { }
        public PMS_StoreItem(bool useNumberMinAdditionaly) : base(EntitySetName) { _UseNumberMinAdditionaly = useNumberMinAdditionaly; _entity.IsActive = true; }
        public PMS_StoreItem(int id) : base(EntitySetName, id) { }
        public PMS_StoreItem(int id, bool useNumberMinAdditionaly) : base(EntitySetName, id) { _UseNumberMinAdditionaly = useNumberMinAdditionaly; }
        internal PMS_StoreItem(pms_StoreItem entity) : base(EntitySetName, entity) { }
        internal PMS_StoreItem(pms_StoreItem entity, MainContext context) : base(EntitySetName, entity, context) { }
        internal PMS_StoreItem(pms_StoreItem entity, bool useNumberMinAdditionaly) : base(EntitySetName, entity) { _UseNumberMinAdditionaly = useNumberMinAdditionaly; }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = FullInfo(_context.pms_StoreItems).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_StoreItem(_UseNumberMinAdditionaly) as T;
        }

        static ObjectQuery<pms_StoreItem> FullInfo(ObjectQuery<pms_StoreItem> query)
        {
            return query.Include(ChangeInfoRecord.EntityName).Include(PMS_SpareLib.EntityName).Include(PMS_StoreSection.EntityName);
        }

        #endregion

        #region Остатки и резервы

        /// <summary>
        /// Adds the new item, its change-info record (made here when it has none) stamped by
        /// updateChangeInfo, in one transaction.
        /// </summary>
        public void Add(UpdateChangeInfoForEntity updateChangeInfo)
        {
            ExecuteInTransaction(list =>
            {
                if (ChangeInfo == null) ChangeInfo = ChangingEntityManager.CreateChangeInfoForEntity(this);
                updateChangeInfo(this, false);
                AddInTransact(ref list);
            });
        }

        /// <summary>An item of a ship spare belongs to the store of that spare's ship</summary>
        internal override void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            if (!IdShip.HasValue && SpareShip != null) IdShip = SpareShip.IdShip;
            base.AddInTransact(ref listUsedContext);
        }

        /// <summary>Подсчитывает резервы позиции (ReserveCount)</summary>
        public void CountReserve()
        {
            ReserveCount = PMS_IStoreReserve.CountReserve(this);
        }

        /// <summary>
        /// Считает минимальный остаток: for a ship store the number its ship's objects require
        /// (RequiredNumberForObjects), for the company store none.
        /// </summary>
        public void CountNumberMin(bool isShipStore)
        {
            using (MainContext context = CreateCurrentContext())
                CountNumberMin(context, isShipStore);
        }

        void CountNumberMin(MainContext context, bool isShipStore)
        {
            _IsNumberMinForShipStore = isShipStore;
            decimal number = 0;
            if (isShipStore && IdSpare_Ship.HasValue)
                CountRequiredNumbersForObjects(context, new[] { IdSpare_Ship.Value }).TryGetValue(IdSpare_Ship.Value, out number);
            RequiredNumberForObjects = number;
        }

        /// <summary>Загружает раздел склада позиции (with its parents)</summary>
        public void LoadSection()
        {
            if (!IdStoreSection.HasValue) { _Section = null; return; }
            Section = new PMS_StoreSection(IdStoreSection.Value);
            PMS_StoreSection.LoadFullPathSections(Section);
        }

        /// <summary>Делает позицию недействующей (через имитатор)</summary>
        public bool SetUnActive()
        {
            PMS_StoreItem imitator = CreateSelfImitator() as PMS_StoreItem;
            imitator.AttachEntityToNewContext();
            imitator.IsActive = false;
            return imitator.SaveComplex();
        }

        /// <summary>An imitator in its own context, for editing without this object's changes</summary>
        public PMS_StoreItem CreateAndPrepareSelfImitatorForEdit()
        {
            PMS_StoreItem imitator = CreateSelfImitator() as PMS_StoreItem;
            imitator.AttachEntityToNewContext();
            return imitator;
        }

        /// <summary>
        /// Приход на склад: the number grows by the received one, and an inventory record of the
        /// reception is made.
        /// </summary>
        internal void DoReceptionInTransact(decimal number, PMS_StoreInventoryRecord record, ref List<UsedContext> listUsedContext)
        {
            if (GetContext() == null) AttachEntityToNewContext();
            Number += number;
            SaveInTransact(ref listUsedContext);
            record.IdStoreItem = Id;
            record.IsConsumption = false;
            record.Number = number;
            record.AddInTransact(ref listUsedContext);
        }

        /// <summary>
        /// Расход со склада: the number falls by the consumed one (not below zero), and an inventory
        /// record of the consumption is made.
        /// </summary>
        internal void DoConsumptionInTransact(decimal number, PMS_StoreInventoryRecord record, ref List<UsedContext> listUsedContext)
        {
            if (GetContext() == null) AttachEntityToNewContext();
            Number = Math.Max(0, Number - number);
            SaveInTransact(ref listUsedContext);
            record.IdStoreItem = Id;
            record.IsConsumption = true;
            record.Number = number;
            record.AddInTransact(ref listUsedContext);
        }

        #endregion

        #region Выборки

        /// <summary>Позиция склада судна по запасной части судна; null when none</summary>
        public static PMS_StoreItem GetBySpareShipId(int idSpareShip)
        {
            using (MainContext context = CreateCurrentContext())
            {
                pms_StoreItem entity = FullInfo(context.pms_StoreItems).FirstOrDefault(item => item.IdSpare == idSpareShip);
                return entity != null ? new PMS_StoreItem(entity) : null;
            }
        }

        /// <summary>Действующая позиция склада судна (null - компании) по запасной части библиотеки</summary>
        public static PMS_StoreItem GetBySpareLibId(int idSpareLib, int? idShip, bool useNumberMinAdditionaly = false)
        {
            using (MainContext context = CreateCurrentContext())
            {
                pms_StoreItem entity = OfStore(FullInfo(context.pms_StoreItems), idShip)
                    .FirstOrDefault(item => item.IdSpareLib == idSpareLib && item.IsActive);
                return entity != null ? new PMS_StoreItem(entity, useNumberMinAdditionaly) : null;
            }
        }

        public static bool IsAlreadyExistedStoreItemForSpareLib(PMS_SpareLib spareLib)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = spareLib.Id;
                return context.pms_StoreItems.Any(item => item.IdSpareLib == id);
            }
        }

        /// <summary>
        /// Whether the store of the ship (null - the company store) has an active item for the spare;
        /// existedStoreItem is the item found, an inactive one too (it can be made active again).
        /// </summary>
        public static bool IsAlreadyExistedActiveShipStoreItemForSpareLib(PMS_SpareLib spareLib, int? idShip, out PMS_StoreItem existedStoreItem, bool useNumberMinAdditionaly)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = spareLib.Id;
                pms_StoreItem entity = OfStore(FullInfo(context.pms_StoreItems), idShip).Where(item => item.IdSpareLib == id)
                    .OrderByDescending(item => item.IsActive).FirstOrDefault();
                existedStoreItem = entity != null ? new PMS_StoreItem(entity, useNumberMinAdditionaly) : null;
            }
            return existedStoreItem != null && existedStoreItem.IsActive;
        }

        public static bool IsAlreadyExistedActiveCompanyStoreItemForSpareLib(PMS_SpareLib spareLib, out PMS_StoreItem existedStoreItem, bool useNumberMinAdditionaly)
        {
            return IsAlreadyExistedActiveShipStoreItemForSpareLib(spareLib, null, out existedStoreItem, useNumberMinAdditionaly);
        }

        /// <summary>Позиция склада компании по запасной части библиотеки (context released), with its section</summary>
        public static PMS_StoreItem GetCompanyStoreItemBySpareLibIdReadOnly(int idSpareLib, bool onlyActive, bool useNumberMinAdditionaly)
        {
            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<pms_StoreItem> query = OfStore(FullInfo(context.pms_StoreItems), null).Where(item => item.IdSpareLib == idSpareLib);
                if (onlyActive) query = query.Where(item => item.IsActive);
                pms_StoreItem entity = query.OrderByDescending(item => item.IsActive).FirstOrDefault();
                return entity != null ? new PMS_StoreItem(entity, useNumberMinAdditionaly) { _IsNumberMinForShipStore = false } : null;
            }
        }

        /// <summary>Позиция склада судна по запасной части судна (context released), with its section</summary>
        public static PMS_StoreItem GetShipStoreItemBySpareShipIdReadOnly(int idSpareShip, bool onlyActive, bool useNumberMinAdditionaly)
        {
            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<pms_StoreItem> query = FullInfo(context.pms_StoreItems).Where(item => item.IdSpare == idSpareShip);
                if (onlyActive) query = query.Where(item => item.IsActive);
                pms_StoreItem entity = query.OrderByDescending(item => item.IsActive).FirstOrDefault();
                if (entity == null) return null;
                PMS_StoreItem storeItem = new PMS_StoreItem(entity, useNumberMinAdditionaly);
                storeItem.CountNumberMin(context, true);
                return storeItem;
            }
        }

        /// <summary>
        /// Действующие позиции раздела склада (только самого раздела), sorted and paged; for a null
        /// section none. The minimum and, for the company store, the reserve are counted.
        /// </summary>
        public static ObservableCollection<PMS_StoreItem> GetAllForStoreSection(PMS_StoreSection section, CommonProgrammInfo.TypeModule module,
            bool isShipStore, PMS_StoreItemSorter sorter, PageNavigator pageNavigator, bool useNumberMinAdditionaly)
        {
            if (section == null) return new ObservableCollection<PMS_StoreItem>();
            using (MainContext context = CreateCurrentContext())
            {
                int idSection = section.Id;
                IQueryable<pms_StoreItem> query = FullInfo(context.pms_StoreItems).Where(item => item.IsActive && item.IdStoreSection == idSection);
                return Load(context, query, module, isShipStore, sorter, pageNavigator, useNumberMinAdditionaly);
            }
        }

        /// <summary>
        /// Действующие позиции склада судна idShip (или склада компании) по условию поиска, sorted
        /// and paged. The not-sufficient condition needs the counted minimum, so it is applied after
        /// loading, before the page is cut.
        /// </summary>
        public static ObservableCollection<PMS_StoreItem> GetResultOfSearch(PMS_StoreItemFilterCondition filter, CommonProgrammInfo.TypeModule module,
            bool isShipStore, int? idShip, PMS_StoreItemSorter sorter, PageNavigator pageNavigator, bool useNumberMinAdditionaly)
        {
            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<pms_StoreItem> query = OfStore(FullInfo(context.pms_StoreItems), isShipStore ? idShip : null).Where(item => item.IsActive);
                if (filter != null) query = filter.Apply(query);
                if (filter == null || !filter.IsNotSufficient)
                    return Load(context, query, module, isShipStore, sorter, pageNavigator, useNumberMinAdditionaly);

                List<PMS_StoreItem> items = Create(context, Sort(query, sorter).ToList(), module, isShipStore, useNumberMinAdditionaly)
                    .Where(item => item.IsInsufficient).ToList();
                if (pageNavigator != null) items = pageNavigator.Page(items.AsQueryable()).ToList();
                return new ObservableCollection<PMS_StoreItem>(items);
            }
        }

        /// <summary>Действующие позиции склада судна idShip (или склада компании) с посчитанным минимумом, for the statistics</summary>
        public static ObservableCollection<PMS_StoreItem> GetAllForStatisticsCount(CommonProgrammInfo.TypeModule module, bool isShipStore, int? idShip, bool useNumberMinAdditionaly)
        {
            return GetAll(module, isShipStore, idShip, null, useNumberMinAdditionaly);
        }

        /// <summary>Действующие позиции склада судна idShip (или склада компании)</summary>
        public static ObservableCollection<PMS_StoreItem> GetAll(CommonProgrammInfo.TypeModule module, bool isShipStore, int? idShip,
            PMS_StoreItemSorter sorter, bool useNumberMinAdditionaly)
        {
            return GetAll(module, isShipStore, idShip, sorter, false, false, useNumberMinAdditionaly);
        }

        /// <summary>
        /// Действующие позиции склада судна idShip (или склада компании); getNotNull - only those
        /// that are in store (number not zero), onlyCritical - only those of critical spares.
        /// </summary>
        public static ObservableCollection<PMS_StoreItem> GetAll(CommonProgrammInfo.TypeModule module, bool isShipStore, int? idShip,
            PMS_StoreItemSorter sorter, bool getNotNull, bool onlyCritical, bool useNumberMinAdditionaly)
        {
            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<pms_StoreItem> query = OfStore(FullInfo(context.pms_StoreItems), isShipStore ? idShip : null).Where(item => item.IsActive);
                if (getNotNull) query = query.Where(item => item.Number != 0);
                if (onlyCritical) query = query.Where(item => item.pms_SpareLib.IsCritical);
                return new ObservableCollection<PMS_StoreItem>(Create(context, Sort(query, sorter).ToList(), module, isShipStore, useNumberMinAdditionaly));
            }
        }

        /// <summary>
        /// Зарезервировано по позиции для каждого судна: ship id -> number; key 0 - the reserve of
        /// the company itself (no ship).
        /// </summary>
        public Dictionary<int, decimal> GetReserveByStoreItemForEachShips()
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = Id;
                var reserves = context.pms_StoreReserves.Where(item => item.IdStoreItem == id)
                    .Select(item => new { item.IdShip, item.Number }).ToList()
                    .Concat(context.pms_StoreReserveForJobPlans.Where(item => item.IdStoreItem == id)
                    .Select(item => new { item.IdShip, item.Number }).ToList());
                return reserves.GroupBy(item => item.IdShip ?? 0).ToDictionary(group => group.Key, group => group.Sum(item => item.Number));
            }
        }

        /// <summary>Позиции склада судна (idShip) или компании (null)</summary>
        static IQueryable<pms_StoreItem> OfStore(IQueryable<pms_StoreItem> query, int? idShip)
        {
            return idShip.HasValue ? query.Where(item => item.IdShip == idShip.Value) : query.Where(item => item.IdShip == null);
        }

        static IQueryable<pms_StoreItem> Sort(IQueryable<pms_StoreItem> query, PMS_StoreItemSorter sorter)
        {
            return sorter != null ? sorter.Sort(query) : query.OrderBy(item => item.Id);
        }

        static ObservableCollection<PMS_StoreItem> Load(MainContext context, IQueryable<pms_StoreItem> query, CommonProgrammInfo.TypeModule module,
            bool isShipStore, PMS_StoreItemSorter sorter, PageNavigator pageNavigator, bool useNumberMinAdditionaly)
        {
            query = Sort(query, sorter);
            if (pageNavigator != null) query = pageNavigator.Page(query);
            return new ObservableCollection<PMS_StoreItem>(Create(context, query.ToList(), module, isShipStore, useNumberMinAdditionaly));
        }

        /// <summary>
        /// Makes the business objects and counts their minimums, as a ship store outside the company
        /// module; the reserves are counted for the company store.
        /// </summary>
        static List<PMS_StoreItem> Create(MainContext context, List<pms_StoreItem> entities, CommonProgrammInfo.TypeModule module, bool isShipStore, bool useNumberMinAdditionaly)
        {
            List<PMS_StoreItem> items = entities.Select(entity => new PMS_StoreItem(entity, useNumberMinAdditionaly)).ToList();
            bool forShipStore = module != CommonProgrammInfo.TypeModule.Company || isShipStore;
            Dictionary<int, decimal> required = forShipStore
                ? CountRequiredNumbersForObjects(context, items.Where(item => item.IdSpare_Ship.HasValue).Select(item => item.IdSpare_Ship.Value))
                : new Dictionary<int, decimal>();
            foreach (PMS_StoreItem item in items)
            {
                item._IsNumberMinForShipStore = forShipStore;
                decimal number;
                item.RequiredNumberForObjects = item.IdSpare_Ship.HasValue && required.TryGetValue(item.IdSpare_Ship.Value, out number) ? number : 0;
                if (!isShipStore) item.ReserveCount = PMS_IStoreReserve.CountReserve(item);
            }
            return items;
        }

        /// <summary>
        /// Потребное количество для объектов по запасным частям судна: the sum of the used object
        /// links' numbers (a link made by a template takes the template's number unless it has its own).
        /// </summary>
        static Dictionary<int, decimal> CountRequiredNumbersForObjects(MainContext context, IEnumerable<int> idSpareShips)
        {
            List<int> ids = idSpareShips.Distinct().ToList();
            if (ids.Count == 0) return new Dictionary<int, decimal>();
            return context.pms_Object_Spares
                .Where(item => ids.Contains(item.IdSpare) && !item.C_ChangeInfo.IsNotUsed)
                .Select(item => new { item.IdSpare, Number = item.RequiredNumber ?? (item.pms_TObject_Spare != null ? item.pms_TObject_Spare.RequiredNumber : 0) })
                .ToList()
                .GroupBy(item => item.IdSpare)
                .ToDictionary(group => group.Key, group => group.Sum(item => item.Number));
        }

        #endregion

        public override string ToString()
        {
            return SpareLib != null ? SpareLib.Name : base.ToString();
        }
    }
}
