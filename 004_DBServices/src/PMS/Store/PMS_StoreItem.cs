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
        private decimal _ReserveCount;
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
        /// Минимальный остаток: the store's own one, or the additional one kept for the ship when
        /// the company disallows the ship's minimum (useNumberMinAdditionaly).
        /// </summary>
        public decimal? NumberMin
        {
            get { return _UseNumberMinAdditionaly ? _entity.NumberMinAdditionaly : _entity.NumberMin; }
            set
            {
                if (_UseNumberMinAdditionaly) _entity.NumberMinAdditionaly = value;
                else _entity.NumberMin = value;
                RaisePropertyChanged(() => NumberMin);
            }
        }

        public decimal? NumberMinAdditionaly
        {
            get { return _entity.NumberMinAdditionaly; }
            set { _entity.NumberMinAdditionaly = value; RaisePropertyChanged(() => NumberMinAdditionaly); }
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

        /// <summary>Ниже ли остаток минимального (NumberMin не задан - нет)</summary>
        public bool IsBelowNumberMin { get { return NumberMin.HasValue && Number < NumberMin.Value; } }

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

        /// <summary>Подсчитывает резервы позиции (ReserveCount)</summary>
        public void CountReserve()
        {
            ReserveCount = PMS_IStoreReserve.CountReserve(this);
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
                pms_StoreItem entity = FullInfo(context.pms_StoreItems)
                    .FirstOrDefault(item => item.IdSpareLib == idSpareLib && item.IdShip == idShip && item.IsActive);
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

        public static bool IsAlreadyExistedActiveShipStoreItemForSpareLib(PMS_SpareLib spareLib, int? idShip, out PMS_StoreItem existedStoreItem, bool useNumberMinAdditionaly)
        {
            existedStoreItem = GetBySpareLibId(spareLib.Id, idShip, useNumberMinAdditionaly);
            return existedStoreItem != null;
        }

        public static bool IsAlreadyExistedActiveCompanyStoreItemForSpareLib(PMS_SpareLib spareLib, out PMS_StoreItem existedStoreItem, bool useNumberMinAdditionaly)
        {
            return IsAlreadyExistedActiveShipStoreItemForSpareLib(spareLib, null, out existedStoreItem, useNumberMinAdditionaly);
        }

        #endregion

        public override string ToString()
        {
            return SpareLib != null ? SpareLib.Name : base.ToString();
        }
    }
}
