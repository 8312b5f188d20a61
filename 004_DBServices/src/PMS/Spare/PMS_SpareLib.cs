/*
 * Wraps a pms_SpareLib row for a company library spare, exposing its columns as notifying
 * properties. The related change info, catalogue section and manufacturer catalogue are wrapped on
 * demand and cached in fields, and changing their ids or calling RefreshProperties clears those
 * caches. The static queries start from the spare set with change info included, can drop waiting
 * rows through Confirmed, apply a search filter, and are sorted by name and wrapped in Load.
 * Changes run through ExecuteInTransaction: SetUnActive saves an inactive imitator together with
 * remove commands for the links in Spare_ShipList, which must first be filled by LoadSpare_Ship.
 * Deletion removes template links, files and ship spares before the spare itself.
 */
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
    /// Запасная часть библиотеки компании (каталожный номер, наименование, параметры, единица).
    /// Суда пользуются ею через PMS_Spare_Ship; may belong to a section of a material catalogue.
    /// </summary>
    public class PMS_SpareLib : PMS_ChangingEntity, PMS_ICouldHaveOldCopy, ITEntity
    {
        /// <summary>
        /// Passed to every base constructor of this class.
        /// </summary>
        internal static string EntitySetName { get { return "pms_SpareLibs"; } }
        internal static string EntityName { get { return "pms_SpareLib"; } }

        /// <summary>
        /// Cached wrappers built by the getters below; null means they have not been built yet or
        /// were cleared.
        /// </summary>
        private ChangeInfoRecord _ChangeInfo;
        private PMS_MaterialCatalogueSection _Section;
        private PMS_SpareManufacturerCatalog _ManufacturerCatalog;
        private List<PMS_Spare_Ship> _Spare_ShipList;

        /// <summary>
        /// Typed view of the base's _entityObj, so the properties read and write pms_SpareLib
        /// columns.
        /// </summary>
        private pms_SpareLib _entity
        {
            get { return (pms_SpareLib)_entityObj; }
            set { _entityObj = value; }
        }

        #region Свойства

        /// <summary>
        /// Unlike the other setters, this one raises no change notification.
        /// </summary>
        public override int Id { get { return _entity.Id; } set { _entity.Id = value; } }

        public override int IdChangeInfo
        {
            get { return _entity.IdChangeInfo; }
            set { _entity.IdChangeInfo = value; RaisePropertyChanged(() => IdChangeInfo); }
        }

        /// <summary>The library spare is known on the other side by its library id (IDLib)</summary>
        public override int? IDOuter
        {
            // IDOuter and IDLib share the IDLib column, so setting either changes both, but each
            // setter raises only its own name.
            get { return _entity.IDLib; }
            set { _entity.IDLib = value; RaisePropertyChanged(() => IDOuter); }
        }

        public int? IDLib
        {
            get { return _entity.IDLib; }
            set { _entity.IDLib = value; RaisePropertyChanged(() => IDLib); }
        }

        public override ChangeInfoRecord ChangeInfo
        {
            get
            {
                // The wrapper is built once, and only when an id is set and the reference was
                // loaded; otherwise null is returned and a later read tries again.
                if (_ChangeInfo == null && IdChangeInfo != 0 && _entity.C_ChangeInfoReference.IsLoaded && _entity.C_ChangeInfo != null)
                    _ChangeInfo = new ChangeInfoRecord(_entity.C_ChangeInfo);
                return _ChangeInfo;
            }
            set { _ChangeInfo = value; RaisePropertyChanged(() => ChangeInfo); }
        }

        public string CatalogueNumber
        {
            get { return _entity.CatalogueNumber; }
            set { _entity.CatalogueNumber = value; RaisePropertyChanged(() => CatalogueNumber); }
        }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public string Parameters
        {
            get { return _entity.Parameters; }
            set { _entity.Parameters = value; RaisePropertyChanged(() => Parameters); }
        }

        public UnitValue Unit
        {
            get { return (UnitValue)_entity.Unit; }
            // Stored as an int, so any stored number casts to UnitValue even if no named value
            // matches it.
            set { _entity.Unit = (int)value; RaisePropertyChanged(() => Unit); }
        }

        public string AdditionalInfo
        {
            get { return _entity.AdditionalInfo; }
            set { _entity.AdditionalInfo = value; RaisePropertyChanged(() => AdditionalInfo); }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        /// <summary>Критическая запасная часть</summary>
        public bool IsCritical
        {
            get { return _entity.IsCritical; }
            set { _entity.IsCritical = value; RaisePropertyChanged(() => IsCritical); }
        }

        /// <summary>Ссылка запасной части в обмене с 1С</summary>
        public string Ref1C
        {
            get { return _entity.Ref1C; }
            set { _entity.Ref1C = value; RaisePropertyChanged(() => Ref1C); }
        }

        /// <summary>Раздел каталога материалов</summary>
        public int? IdMaterialCatalogSection
        {
            get { return _entity.IdMCatalogSection; }
            // Clearing _Section makes the next Section read build the section for the new id, and
            // IsContainInMaterialCatalogue is notified because it depends on this id.
            set { _entity.IdMCatalogSection = value; _Section = null; RaisePropertyChanged(() => IdMaterialCatalogSection); RaisePropertyChanged(() => IsContainInMaterialCatalogue); }
        }

        public int? IdManufacturerCatalog
        {
            get { return _entity.IdManufacturerCatalog; }
            // Clearing the cache makes ManufacturerCatalog rebuild for the new id.
            set { _entity.IdManufacturerCatalog = value; _ManufacturerCatalog = null; RaisePropertyChanged(() => IdManufacturerCatalog); }
        }

        public bool IsContainInMaterialCatalogue { get { return IdMaterialCatalogSection.HasValue; } }

        /// <summary>Предложен судном и ждёт подтверждения компанией для включения в библиотеку</summary>
        public bool NeedConfirmForIncludeInLib { get { return State == UsualEntity.EntityState.Waiting; } }

        public PMS_MaterialCatalogueSection Section
        {
            get
            {
                // Uses the loaded navigation row when it is available and otherwise builds the
                // section from the id alone, so Section is non-null whenever an id is set.
                if (_Section == null && IdMaterialCatalogSection.HasValue)
                {
                    if (_entity.pms_MaterialCatalogueSectionReference.IsLoaded && _entity.pms_MaterialCatalogueSection != null)
                        _Section = new PMS_MaterialCatalogueSection(_entity.pms_MaterialCatalogueSection);
                    else
                        _Section = new PMS_MaterialCatalogueSection(IdMaterialCatalogSection.Value);
                }
                return _Section;
            }
            // The id setter clears _Section, so the cache is assigned only after it.
            set { IdMaterialCatalogSection = value != null ? value.Id : (int?)null; _Section = value; RaisePropertyChanged(() => Section); }
        }

        /// <summary>
        /// Reading Section here may build and cache the section.
        /// </summary>
        public PMS_MaterialCatalogue MaterialCatalogue { get { return Section != null ? Section.Catalogue : null; } }

        /// <summary>Название каталога материалов запасной части (null, если её нет в каталоге)</summary>
        public string Catalogue { get { return Section != null && Section.Catalogue != null ? Section.Catalogue.Name : null; } }

        public PMS_SpareManufacturerCatalog ManufacturerCatalog
        {
            get
            {
                // Unlike Section, this is built only from a loaded reference; with an id but no
                // loaded row it stays null.
                if (_ManufacturerCatalog == null && IdManufacturerCatalog.HasValue && _entity.pms_SpareManufacturerCatalogReference.IsLoaded && _entity.pms_SpareManufacturerCatalog != null)
                    _ManufacturerCatalog = new PMS_SpareManufacturerCatalog(_entity.pms_SpareManufacturerCatalog);
                return _ManufacturerCatalog;
            }
            // The same ordering as Section: setting the id first clears the cache, which is then
            // filled with the given value.
            set { IdManufacturerCatalog = value != null ? value.Id : (int?)null; _ManufacturerCatalog = value; RaisePropertyChanged(() => ManufacturerCatalog); }
        }

        /// <summary>Запасные части судов по этой запасной части; null until LoadSpare_Ship</summary>
        public List<PMS_Spare_Ship> Spare_ShipList
        {
            get { return _Spare_ShipList; }
            set { _Spare_ShipList = value; RaisePropertyChanged(() => Spare_ShipList); }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.SpareLib; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, false); }
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// New library spares start active, with pcs as their unit.
        /// </summary>
        public PMS_SpareLib() : base(EntitySetName) { _entity = new pms_SpareLib { IsActive = true, Unit = (int)UnitValue.pcs }; }
        public PMS_SpareLib(int id) : base(EntitySetName, id) { }
        internal PMS_SpareLib(pms_SpareLib entity) : base(EntitySetName, entity) { }
        internal PMS_SpareLib(pms_SpareLib entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Only the change info is included, so Section is later built from the id.
            _entity = _context.pms_SpareLibs.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_SpareLib() as T;
        }

        #endregion

        #region Старая копия

        public PMS_IOldCopy GetCurrnetOldCopy()
        {
            return PMS_SpareLib_OldCopy.GetOldCopy(this);
        }

        #endregion

        #region Проверки

        public void LoadSpare_Ship()
        {
            // Fills the list that SetUnActive walks; until this runs, SetUnActive adds no remove
            // commands.
            Spare_ShipList = PMS_Spare_Ship.GetAllBySpareLib(this, false);
        }

        /// <summary>
        /// Есть ли в каталоге (этого раздела или указанном) другая запасная часть с тем же
        /// каталожным номером
        /// </summary>
        public bool IsExistSpareWithSameCatalogNum(int? idCatalogue = null)
        {
            // Example: a spare with Id 10 and number A-1 in a section of catalogue 4, with no
            // idCatalogue given, checks for other spares numbered A-1 in catalogue 4. With neither
            // a catalogue nor a section, the whole library is checked. A new spare with Id 0
            // compares with every row.
            using (MainContext context = CreateCurrentContext())
            {
                int id = Id;
                string number = CatalogueNumber;
                int? catalogue = idCatalogue ?? (Section != null ? Section.IdMaterialCatalogue : (int?)null);
                IQueryable<pms_SpareLib> query = context.pms_SpareLibs.Where(item => item.Id != id && item.CatalogueNumber == number);
                if (catalogue.HasValue)
                    query = query.Where(item => item.pms_MaterialCatalogueSection.IdMaterialCatalogue == catalogue.Value);
                return query.Any();
            }
        }

        /// <summary>Используется ли запасная часть образцами, судами или складом</summary>
        public bool IsUsedBySomeOne()
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = Id;
                // The checks stop at the first true one. A ship spare counts only when an object
                // or job link uses it, so a ship spare with no links does not block deletion.
                return context.pms_TObject_Spares.Any(item => item.IdSpareLib == id)
                    || context.pms_TJob_Spares.Any(item => item.IdSpareLib == id)
                    || context.pms_Spare_Ships.Any(item => item.IdSpareLib == id && (item.pms_Job_Spares.Any() || item.pms_Object_Spares.Any()))
                    || context.pms_StoreItems.Any(item => item.IdSpareLib == id);
            }
        }

        #endregion

        #region Изменения

        /// <summary>
        /// Делает запасную часть недействующей, when it cannot be deleted. The removing commands
        /// made for its ship links are stored with it (each ship removes its copy), except for
        /// unChangeableLinks, which stay as they are.
        /// </summary>
        public bool SetUnActive(List<PMS_Spare_Ship> unChangeableLinks)
        {
            // Set inside the transaction lambda and returned after it completes.
            bool result = false;
            ExecuteInTransaction(list =>
            {
                // A null Spare_ShipList counts as empty; links listed in unChangeableLinks get no
                // remove command.
                foreach (PMS_Spare_Ship link in (Spare_ShipList ?? new List<PMS_Spare_Ship>()).Where(item => !unChangeableLinks.Contains(item)))
                    ChangingEntityManager.AddRemoveCommandInTransact(link.RemoveCommand, ref list);
                // The imitator is attached to a new context and saved as inactive, so this
                // instance's own IsActive stays unchanged.
                PMS_SpareLib imitator = CreateSelfImitator() as PMS_SpareLib;
                imitator.AttachEntityToNewContext();
                imitator.IsActive = false;
                result = imitator.SaveInTransact(ref list);
            });
            return result;
        }

        public void DeleteWithRelatedEntities()
        {
            ExecuteInTransaction(list => DeleteWithRelatedEntitiesInTransact(ref list));
        }

        /// <summary>
        /// Deletes the spare with its template links and files, and its ships' spares with their
        /// links (each ship that has them gets the remove command).
        /// </summary>
        internal void DeleteWithRelatedEntitiesInTransact(ref List<UsedContext> listUsedContext)
        {
            // Template links of objects and jobs are deleted first, then the spare's files.
            PMS_TEntity_Spare.DeleteSpareListInTransact(PMS_TObject_Spare.GetAllForSpareLib(this).Cast<PMS_TEntity_Spare>()
                .Concat(PMS_TJob_Spare.GetAllForSpareLib(this).Cast<PMS_TEntity_Spare>()).ToList(), ref listUsedContext);
            PMS_TEntity_File.DeleteFileListInTransact(PMS_SpareLib_File.GetAllForSpareLib(this, null).Cast<PMS_TEntity_File>().ToList(), ref listUsedContext);
            foreach (PMS_Spare_Ship spareShip in PMS_Spare_Ship.GetAllBySpareLib(this, false))
            {
                // The ship id is read before the delete and passed for that ship's remove command.
                int? idShip = spareShip.IdShip;
                RemoveCommandManager.AddRemovingCommandIfRequiredInTransact(spareShip, false, idShip, ref listUsedContext);
                spareShip.DeleteInTransact(ref listUsedContext);
            }
            // Adds remove commands for the ships that need them for the library spare itself,
            // before it is deleted with its imitator.
            RemoveCommandManager.AddRemovingCommandForEachShipThatRequiredInTransact(this, ref listUsedContext);
            DeleteWithImitatorInTransact(ref listUsedContext);
        }

        /// <summary>Reloads the values from the database and drops the loaded links</summary>
        public void RefreshProperties()
        {
            // After Refresh the caches are cleared so the getters rebuild them from the reloaded
            // row; only Name and CatalogueNumber are notified.
            Refresh();
            _ChangeInfo = null;
            _Section = null;
            _ManufacturerCatalog = null;
            RaisePropertyChanged(() => Name);
            RaisePropertyChanged(() => CatalogueNumber);
        }

        #endregion

        #region Выборки

        static List<PMS_SpareLib> Load(IQueryable<pms_SpareLib> query)
        {
            // Sorted by name in the database and then wrapped without a context.
            return query.OrderBy(item => item.Name).ToList().Select(item => new PMS_SpareLib(item)).ToList();
        }

        public static PMS_SpareLib GetSpareByRef1C(string ref1C)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Returns null when no spare has this 1C reference.
                pms_SpareLib entity = context.pms_SpareLibs.Include(ChangeInfoRecord.EntityName).FirstOrDefault(item => item.Ref1C == ref1C);
                return entity != null ? new PMS_SpareLib(entity) : null;
            }
        }

        public static ObservableCollection<PMS_SpareLib> GetAllForCatalogSection(PMS_MaterialCatalogueSection section)
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = section.Id;
                // The wrappers are built before the using block disposes the context.
                return new ObservableCollection<PMS_SpareLib>(Load(context.pms_SpareLibs.Include(ChangeInfoRecord.EntityName).Where(item => item.IdMCatalogSection == id)));
            }
        }

        /// <summary>Все запасные части библиотеки; onlyWithConfirmStates - без ожидающих принятия</summary>
        public static ObservableCollection<PMS_SpareLib> GetAll(bool onlyWithConfirmStates)
        {
            using (MainContext context = CreateCurrentContext())
                return new ObservableCollection<PMS_SpareLib>(Load(Confirmed(context.pms_SpareLibs.Include(ChangeInfoRecord.EntityName), onlyWithConfirmStates)));
        }

        /// <summary>
        /// Запасные части "роя": not included in any material catalogue (the not-attached tab of
        /// the library); onlyWithConfirmStates - без ожидающих принятия.
        /// </summary>
        public static ObservableCollection<PMS_SpareLib> GetSparesOfSwarm(bool onlyWithConfirmStates)
        {
            // Spares of the swarm are the ones with no catalogue section.
            using (MainContext context = CreateCurrentContext())
                return new ObservableCollection<PMS_SpareLib>(Load(Confirmed(context.pms_SpareLibs.Include(ChangeInfoRecord.EntityName), onlyWithConfirmStates)
                    .Where(item => item.IdMCatalogSection == null)));
        }

        /// <summary>
        /// Запасные части библиотеки по условию поиска; onlyWithConfirmStates - без ожидающих
        /// принятия. Outside the company-side modules spares made inactive are left out.
        /// </summary>
        public static ObservableCollection<PMS_SpareLib> GetResultOfSearch(PMS_SpareFilterCondition filter, CommonProgrammInfo.TypeModule module, bool onlyWithConfirmStates)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Confirmed runs first, then the filter, then the check for active spares.
                IQueryable<pms_SpareLib> query = Confirmed(context.pms_SpareLibs.Include(ChangeInfoRecord.EntityName), onlyWithConfirmStates);
                if (filter != null) query = filter.Apply(query);
                // The Company, Fleet and AutoCompany modules also see inactive spares.
                if (module != CommonProgrammInfo.TypeModule.Company && module != CommonProgrammInfo.TypeModule.Fleet && module != CommonProgrammInfo.TypeModule.AutoCompany)
                    query = query.Where(item => item.IsActive);
                return new ObservableCollection<PMS_SpareLib>(Load(query));
            }
        }

        static IQueryable<pms_SpareLib> Confirmed(IQueryable<pms_SpareLib> query, bool onlyWithConfirmStates)
        {
            if (!onlyWithConfirmStates) return query;
            // The enum is copied to an int local so the query compares the State column with a
            // plain integer.
            int waiting = (int)UsualEntity.EntityState.Waiting;
            return query.Where(item => item.C_ChangeInfo.State != waiting);
        }

        /// <summary>Добавляет запасные части из обмена с 1С в одной транзакции</summary>
        public static void AddByExchange1C(IEnumerable<PMS_SpareLib> spares)
        {
            // The spares are added one after another in the same transaction, and the shared list
            // collects the contexts they use.
            ExecuteInTransaction(list =>
            {
                foreach (PMS_SpareLib spare in spares) spare.AddInTransact(ref list);
            });
        }

        /// <summary>Сохраняет запасные части из обмена с 1С в одной транзакции</summary>
        public static void SavingByExchange1C(IEnumerable<PMS_SpareLib> spares)
        {
            ExecuteInTransaction(list =>
            {
                // Saves every given spare in the same transaction, passing the same list through
                // each save.
                foreach (PMS_SpareLib spare in spares) spare.SaveInTransact(ref list);
            });
        }

        #endregion

        public override string ToString()
        {
            // Returns the name, which is null if no name has been set.
            return Name;
        }
    }
}
