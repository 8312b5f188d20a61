/*
 * Wraps one pms_Object row as a node in a tree of objects that belongs to a ship and a partition.
 * The node may take its name, producer, type and flags from a template object (TObject) or from a
 * link into a sub-template. Static queries build these wrappers from short-lived or shared
 * MainContext instances. The InTransact methods walk the tree recursively to build objects from
 * templates, turn objects into templates, release them from templates, or delete them along with
 * their files, spares, jobs and counters. Each step saves its own context and appends it to a
 * shared UsedContext list, which the public wrappers accept after completing one TransactionScope
 * and dispose in a finally block.
 */
using System;
using System.Collections.ObjectModel;
using static BaseLib.AppManager;
using BaseLib.Tree;
using DBServices.EDM;
using DBServices.UsualEntity;
using System.Collections.Generic;
using System.Linq;
using DBServices.PMS;
using System.ComponentModel;
using System.Transactions;
using System.Data.Objects;

namespace DBServices.PMS
{
    /// <summary>
    /// Объект PMS
    /// </summary>
    public class PMS_Object : PMS_EntityObeyTemplate<pms_Object>, PMS_IRequiredAcceptByCompanyInFact, PMS_IIsOwnedByShip, PMS_IManagedByModifyProposeItems, PMS_ICouldHaveOldCopy
    {
        #region Поля и свойства

        /// <summary>
        /// Cached wrappers around the related rows. The getters below fill them only from
        /// navigation references that were eager-loaded; setters let callers supply wrappers they
        /// already hold.
        /// </summary>
        private PMS_Partition _Partition;
        private PMS_TObject _TObject;
        private PMS_TObject _TObjectSubLink;
        private ChangeInfoRecord _ChangeInfo;
        /// <summary>
        /// Stays null until LoadChildren runs or a caller assigns it. The delete paths test for
        /// null to decide whether the children still have to be loaded.
        /// </summary>
        private ObservableCollection<PMS_Object> _ObjectChildren;
        private PMS_Object _Parent;


        /// <summary>
        /// Entity set name handed to the base class by every constructor.
        /// </summary>
        internal static string EntitySetName { get { return "pms_Objects"; } }

        /// <summary>
        /// Include path used when other entities eager-load their owning object.
        /// </summary>
        internal static string EntityName { get { return "pms_Object"; } }

        /// <summary>
        /// Include path for the parent-object navigation, used by queries that need the parent
        /// loaded.
        /// </summary>
        internal static string EntityNameParent { get { return "pms_ObjectParent"; } }

        public int? IdParent
        {
            get { return _entity.IdParent; }
            set { _entity.IdParent = value; OnPropertyChanged(new PropertyChangedEventArgs("IdParent")); }
        }

        public string Name
        {
            // Falls back to the template-derived name only when the object has no name of its own,
            // so an own name overrides the template.
            get { return _entity.Name ?? (IsUseTemplate ? NameByTempl : null); }
            // Blank or whitespace-only input is stored as null, not as an empty string, so the
            // getter shows the template name again. For example, "  Pump  " is stored as "Pump"
            // and "   " becomes null.
            set { _entity.Name = (value != null && value.Trim() != string.Empty) ? value.Trim() : null; OnPropertyChanged(new PropertyChangedEventArgs("Name")); }
        }

        public string Producer
        {
            // While IdTObject is set, the template's value is returned and the object's own column
            // is ignored. The setter still writes the own column, so a value written now only
            // shows after the object is released from its template.
            get { return IsUseTemplate ? TObject.Producer : _entity.Producer; }
            set { _entity.Producer = value; OnPropertyChanged(new PropertyChangedEventArgs("Producer")); }
        }

        public string Type
        {
            // Same rule as Producer: the template's type is shown while a template is used, and
            // the own column is shown otherwise.
            get { return IsUseTemplate ? TObject.Type : _entity.Type; }
            set { _entity.Type = value; OnPropertyChanged(new PropertyChangedEventArgs("Type")); }
        }

        public string SerialNumber
        {
            get { return _entity.SerialNumber; }
            set { _entity.SerialNumber = value; OnPropertyChanged(new PropertyChangedEventArgs("SerialNumber")); }
        }

        /// <summary>
        /// Критический объект
        /// </summary>
        public bool? IsCritical
        {
            // Template value while IdTObject is set, otherwise the object's own flag; null means
            // not set.
            get { return IsUseTemplate ? TObject.IsCritical : _entity.IsCritical; }
            set { _entity.IsCritical = value; OnPropertyChanged(new PropertyChangedEventArgs("IsCritical")); }
        }

        public bool? IsSystem
        {
            // IsSystem also drives AdditionalProcessing, which clears the optional fields of
            // system objects before they are saved or added.
            get { return IsUseTemplate ? TObject.IsSystem : _entity.IsSystem; }
            set { _entity.IsSystem = value; OnPropertyChanged(new PropertyChangedEventArgs("IsSystem")); }
        }

        public int? IdPartition
        {
            get { return _entity.IdPartition; }
            set { _entity.IdPartition = value; OnPropertyChanged(new PropertyChangedEventArgs("IdPartition")); }
        }

        public int? IdTObject
        {
            get { return _entity.IdTObject; }
            set { _entity.IdTObject = value; OnPropertyChanged(new PropertyChangedEventArgs("IdTObject")); }
        }

        public int? IdTObjectSubLink
        {
            get { return _entity.IdTObjectSubLink; }
            set { _entity.IdTObjectSubLink = value; OnPropertyChanged(new PropertyChangedEventArgs("IdTObjectSubLink")); }
        }

        public override int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; OnPropertyChanged(new PropertyChangedEventArgs("IdShip")); }
        }

        public string ResultName
        {
            get { return _entity.ResultName; }
            // Uses the expression-based change notification, unlike most of the other setters,
            // which pass the property name as a string.
            set { _entity.ResultName = value; RaisePropertyChanged(() => ResultName); }
        }

        public string Path
        {
            get { return _entity.Path; }
            set { _entity.Path = value; RaisePropertyChanged(() => Path); }
        }

        public string CatalogueNumber
        {
            get { return _entity.CatalogueNumber; }
            set { _entity.CatalogueNumber = value; OnPropertyChanged(new PropertyChangedEventArgs("CatalogueNumber")); }
        }

        public string ProductionYear
        {
            get { return _entity.ProductionYear; }
            set { _entity.ProductionYear = value; OnPropertyChanged(new PropertyChangedEventArgs("ProductionYear")); }
        }

        public string NameBySelf
        {
            // Reads only the object's own column, with no template fallback, so null here means
            // the name comes from the template.
            get { return _entity.Name; }
            // Goes through Name, so the value is trimmed and blank input becomes null. It raises
            // NameBySelf and then Name a second time, because the shown name may now switch
            // between own and template value.
            set { Name = value; OnPropertyChanged(new PropertyChangedEventArgs("NameBySelf")); OnPropertyChanged(new PropertyChangedEventArgs("Name")); }
        }

        /// <summary>
        /// The type and the producer the object itself holds, apart from its template's; clearing
        /// them lets the template's show again.
        /// </summary>
        public string TypeBySelf
        {
            // Own column only; the setter goes through Type, so it raises change notifications for
            // both TypeBySelf and Type.
            get { return _entity.Type; }
            set { Type = value; OnPropertyChanged(new PropertyChangedEventArgs("TypeBySelf")); }
        }

        public string ProducerBySelf
        {
            // Own column only; the setter goes through Producer, so it raises change notifications
            // for both ProducerBySelf and Producer.
            get { return _entity.Producer; }
            set { Producer = value; OnPropertyChanged(new PropertyChangedEventArgs("ProducerBySelf")); }
        }

        /// <summary>
        /// An object can be used (given jobs, counters, templates) once it no longer waits for
        /// acceptance.
        /// </summary>
        public bool CanBeUse { get { return State != EntityState.Waiting; } }

        public string NameByTempl
        {
            // With a sub-template link whose name is set, the link name is used, prefixed by the
            // template object's name when UsePostfix is on. For example, TObject "Pump" and link
            // "Aux" with UsePostfix give "Pump Aux", and without it just "Aux". Otherwise the
            // template object's name is used, or null when there is no template.
            get { return IsUseTemplateLink && TObjectSubLink.Name != null ? (TObjectSubLink.UsePostfix ? string.Format("{0} {1}", TObject.Name, TObjectSubLink.Name) : TObjectSubLink.Name) : (IsUseTemplate ? TObject.Name : null); }
        }

        public string FullPathWithResultName
        {
            get
            {
                // Without a ResultName, the plain shown name is returned and the partition and
                // Path are ignored.
                if (ResultName == null) return Name;
                // Each missing part is left out together with its separator. For example,
                // partition "A", Path null and ResultName "C" give "A", the separator, then "C".
                string partitionPath = PartitionName != null ? string.Format("{0}{1}", PartitionName, ITreeNode.PathSeparator) : null;
                string postitionPath = Path != null ? string.Format("{0}{1}", Path, ITreeNode.PathSeparator) : null;
                return string.Format("{0}{1}{2}", partitionPath, postitionPath, ResultName);
            }
        }

        /// <summary>
        /// Reads the template through TObject.CurrentTemplate, so it needs TObject loaded whenever
        /// IdTObject is set.
        /// </summary>
        public string TemplateName { get { return IsUseTemplate ? TObject.CurrentTemplate.Name : null; } }

        /// <summary>
        /// Тип объекта
        /// </summary>
        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.Object; } }

        /// <summary>
        /// Only the foreign key is tested, so this is true even when the TObject wrapper itself was
        /// not loaded.
        /// </summary>
        public override bool IsUseTemplate { get { return IdTObject.HasValue; } }

        public bool IsUseTemplateLink { get { return IsUseTemplate && IdTObjectSubLink.HasValue; } }

        /// <summary>
        /// True for an object built from a top-level template object (one with no parent) that is
        /// not a sub-template link. Evaluating it reads TObject, so TObject must be loaded when
        /// IdTObject is set.
        /// </summary>
        public bool IsUseTemplateRoot { get { return IsUseTemplate && !IsUseTemplateLink && !TObject.IdParent.HasValue; } }

        /// <summary>
        /// Null both when there is no partition and when the partition reference was not
        /// eager-loaded.
        /// </summary>
        public string PartitionName { get { return Partition != null ? Partition.Name : null; } }

        public PMS_Partition Partition
        {
            get
            {
                // The wrapper is built only from a loaded reference. An object fetched without
                // including its partition returns null here even though IdPartition is set.
                if (_Partition == null && IdPartition != null && _entity.pms_PartitionReference.IsLoaded)
                    _Partition = new PMS_Partition(_entity.pms_Partition); ;
                return _Partition;
            }
            set { _Partition = value; OnPropertyChanged(new PropertyChangedEventArgs("Partition")); }
        }

        public PMS_Object ObjectParent
        {
            get
            {
                // Same lazy rule as Partition: the parent wrapper appears only when the parent
                // navigation was included in the query that produced this row.
                if (_Parent == null && IdParent != null && _entity.pms_ObjectParentReference.IsLoaded)
                    _Parent = new PMS_Object(_entity.pms_ObjectParent); ;
                return _Parent;
            }
            set { _Parent = value; OnPropertyChanged(new PropertyChangedEventArgs("ObjectParent")); }
        }

        /// <summary>
        /// Exposes the template object to the base template-aware logic under its general type.
        /// </summary>
        public override PMS_TEntity TEntity { get { return TObject; } }

        public PMS_TObject TObject
        {
            get
            {
                // Queries that leave out the TObject include get null here, and template-dependent
                // getters such as Producer then cannot read the template.
                if (_TObject == null && IdTObject != null && _entity.pms_TObjectReference.IsLoaded)
                    _TObject = new PMS_TObject(_entity.pms_TObject); ;
                return _TObject;
            }
            set { _TObject = value; OnPropertyChanged(new PropertyChangedEventArgs("TObject")); }
        }

        public PMS_TObject TObjectSubLink
        {
            get
            {
                // Built only when a sub-template link id exists and its reference was
                // eager-loaded.
                if (_TObjectSubLink == null && IdTObjectSubLink != null && _entity.pms_TObjectSubLinkReference.IsLoaded)
                    _TObjectSubLink = new PMS_TObject(_entity.pms_TObjectSubLink);
                return _TObjectSubLink;
            }
            set { _TObjectSubLink = value; OnPropertyChanged(new PropertyChangedEventArgs("TObjectSubLink")); }
        }

        /// <summary>
        /// Дочерние объекты
        /// </summary>
        public ObservableCollection<PMS_Object> ObjectChildren
        {
            get { return _ObjectChildren; }
            set { _ObjectChildren = value; OnPropertyChanged(new PropertyChangedEventArgs("ObjectChildren")); }
        }

        /// <summary>
        /// Files, Spares and Jobs stay null until LoadingAllProperties or a caller fills them.
        /// AddWithContentInTransact treats null as nothing to add.
        /// </summary>
        public List<PMS_Object_File> Files { get; set; }

        public List<PMS_Object_Spare> Spares { get; set; }

        public List<PMS_Job> Jobs { get; set; }

        /// <summary>
        /// Needs ObjectCounters to have been loaded or assigned first; it is not loaded on demand.
        /// </summary>
        public bool HasCounter { get { return ObjectCounters.Count > 0; } }

        public ObservableCollection<PMS_Object_Counter> ObjectCounters { get; set; }

        #endregion

        #region Конструкторы

        public PMS_Object()
            : base(EntitySetName)
        {
            // A new, unsaved row; its Id is not meaningful until the object is added.
            _entity = new pms_Object();
        }

        public PMS_Object(int id)
            : base(EntitySetName, id)
        { }

        internal PMS_Object(pms_Object entity)
            : base(EntitySetName, entity)
        { }

        internal PMS_Object(pms_Object entity, MainContext context)
            : base(EntitySetName, entity, context)
        { }

        protected override void createContextAndEntity(int id)
        {
            _context = MainEntity.CreateCurrentContext();
            // Eager-loads the change-info record, the template object together with its template,
            // and the sub-template link, so the lazy getters and State work on the result. Single
            // throws when no row has the given id.
            _entity = (from item in _context.pms_Objects
                               .Include(ChangeInfoRecord.EntityName)
                               .Include(string.Format("{0}.{1}", PMS_TObject.EntityName, PMS_Template.EntityName))
                               .Include(PMS_TObject.EntityNameSubLink)
                       where item.Id == id
                       select item).Single();
        }

        #endregion

        #region Десериализация объекта

        public override T SelfConstructor<T>()
        {
            // Gives generic deserialization a blank instance of this type with a fresh entity.
            return new PMS_Object() as T;
        }

        #endregion

        #region Транзакционные операции
        
        #region Создание "цельных" объектов под контролем транзакции

        /// <summary>
        /// Рекурсивно ищит и создает с помощью PMS.TObject объекты учётом ограничния на уровень вложенности дочерних объектов. Все изменения вносятся в рамках транзакции
        /// </summary>
        internal static void CreateAndAddObjByTObjForParentWithChildrenInTransact(PMS_TObject tObj, PMS_Object parentObj, PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoForEntity,
            ref List<UsedContext> listUsedContext)
        {
            // The new child takes its partition and ship from the parent object, so a whole branch
            // stays on one ship and in one partition.
            PMS_Object newObj = CreateAndAddObjByTObjForParentInTransact(tObj, parentObj.Id, parentObj.IdPartition, parentObj.IdShip, setChangeInfoForEntity, ref listUsedContext);
            // A link into a sub-template is expanded through the sub-template's object, so the
            // children come from there and not from the link itself.
            PMS_TObject templObj = tObj.IsLinkOnSubTempl ? tObj.TObjectOfSubTemplate : tObj;
            // Loads the template children only when they are not already loaded, so an in-memory
            // children list is reused.
            if (templObj.TObjectChildren == null) templObj.LoadChildren(false, null);
            // Depth-first recursion: every template child becomes a child of the object just
            // created. This yields one object per template object in the branch.
            foreach (PMS_TObject tObjChild in templObj.TObjectChildren) CreateAndAddObjByTObjForParentWithChildrenInTransact(tObjChild, newObj, setChangeInfoForEntity, ref listUsedContext);
        }

        /// <summary>
        /// Создает и внедряет объект по TObj для родительского объекта. Все изменения вносятся в рамках транзакции
        /// </summary>
        internal static PMS_Object CreateAndAddObjByTObjForParentInTransact(PMS_TObject tObj, int? objParentId, int? partitionId, int? shipId, PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoForEntity,
            ref List<UsedContext> listUsedContext)
        {
            // The object always points IdTObject at the real template object. For a link, the
            // link's own id goes into IdTObjectSubLink in the next step.
            PMS_TObject templObj = tObj.IsLinkOnSubTempl ? tObj.TObjectOfSubTemplate : tObj;

            PMS_Object pmsObject = new PMS_Object()
            {
                IdPartition = partitionId,
                IdParent = objParentId,
                IdShip = shipId,
                IdTObject = templObj.Id,
            };
            if (tObj.IsLinkOnSubTempl) pmsObject.IdTObjectSubLink = tObj.Id;
            // Change info must be set before the add, so the row is stored with its state and
            // author data.
            setChangeInfoForEntity(pmsObject);
            // The object is added before its files, spares and jobs, which are created against it.
            pmsObject.AddInTransact(ref listUsedContext);

            // Each of the three template collections is loaded only when it is still null, then
            // copied one item at a time into an item owned by the new object.
            if (templObj.Files == null) templObj.LoadFileList(false, false);
            foreach (PMS_TEntity_File tReference in templObj.Files)
                PMS_Entity_File.CreateAndAddRefFileForOwnerByTRefFileInTransact(tReference, pmsObject, setChangeInfoForEntity, ref listUsedContext);

            if (templObj.TSparesList == null) templObj.LoadTSparesList(false, false);
            foreach (PMS_TEntity_Spare tSpare in templObj.TSparesList)
                PMS_Entity_Spare.CreateAndAddRefSpareForOwnerByTRefSpareInTransact(tSpare, pmsObject, setChangeInfoForEntity, ref listUsedContext);

            // Loads the template jobs with all their content flags on, so the created jobs carry
            // their full definitions.
            if (templObj.TJobList == null) templObj.LoadTJobsList(false, false, true, true, true);
            foreach (PMS_TJob tJob in templObj.TJobList)
                PMS_Job.CreateAndAddJobByTJobForObjectInTransact(tJob, pmsObject, setChangeInfoForEntity, ref listUsedContext);

            return pmsObject;
        }

        #endregion

        #region Создание шаблонов

        /// <summary>
        /// Создает объект PMT.TObject для объекта "Объект" и рекурсивно создает для его детей. Все изменения вносятся в рамках транзакции
        /// </summary>
        internal PMS_TObject CreateTObjForTemplBaseOnCurrentObjInTransact(int idTempl, PMS_TObject parentTObj, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity,
            PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // The new template object belongs to the given template and, for children, hangs under
            // the template object already made for the parent.
            PMS_TObject tObj = new PMS_TObject() { IdTemplate = idTempl };
            if (parentTObj != null) tObj.IdParent = parentTObj.Id;
            // Moves the object's own name, producer, type and flags into tObj and clears them on
            // the object. This runs before IdTObject is set, so the getters still return the
            // object's own values and not the template's.
            SubordinateToTempl(ref tObj);
            setChangeInfoForEntity(tObj);
            // After the add, the code reads tObj.Id to link this object to the new template
            // object.
            tObj.AddInTransact(ref listUsedContext);

            tObj.TObjectChildren = new ObservableCollection<PMS_TObject>();
            IdTObject = tObj.Id;
            // Records the change of IdTObject on this object through the caller's change-info
            // callback.
            updateChangeInfoForEntity(this, true);
            CreateTObjPropertiesBaseOnCurrentObjPropertiesInTransact(ref tObj, updateChangeInfoForEntity, setChangeInfoForEntity, ref listUsedContext);

            MainContext objsContext = MainEntity.CreateCurrentContext();
            // Only confirmed children that have no template yet are turned into template objects.
            // Children that already use a template or still wait for acceptance stay out of the
            // new template.
            List<PMS_Object> objChildren = GetOnlyConfirmAndNonTemplChildren(true, objsContext);
            foreach (PMS_Object childObj in objChildren)
                tObj.TObjectChildren.Add(childObj.CreateTObjForTemplBaseOnCurrentObjInTransact(idTempl, tObj, updateChangeInfoForEntity, setChangeInfoForEntity, ref listUsedContext));
            // The children were loaded into objsContext, and their new IdTObject values are saved
            // through it in one call. The context is registered for acceptance and disposal only
            // when there was at least one child.
            if (objChildren.Count > 0)
            {
                objsContext.SaveChanges(SaveOptions.DetectChangesBeforeSave);
                listUsedContext.Add(new UsedContext(objsContext, true));
            }

            return tObj;
        }

        /// <summary>
        /// Создает дочерние объекты PMS.TObject для объекта PMS.TObject и объекты PMS.TRefFile, PMS.TRefSpare, PMS.TJob для него. Все изменения вносятся в рамках транзакции
        /// </summary>
        internal void CreateTObjPropertiesBaseOnCurrentObjPropertiesInTransact(ref PMS_TObject tObj, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // Files, spares and jobs follow the same pattern: load the object's items into a fresh
            // context, copy each into a template item owned by tObj, then save and register that
            // context only when the list was not empty.
            tObj.Files = new ObservableCollection<PMS_IRefFile>();
            MainContext fileContext = MainEntity.CreateCurrentContext();
            // The two flags are passed through to the file query and are not interpreted here.
            List<PMS_Object_File> files = PMS_Object_File.GetAllForObject(this, true, true, fileContext);
            foreach (PMS_Object_File file in files)
                tObj.Files.Add(file.CreateTRefFileForTOwnerBaseOnCurrentRefInTransact(tObj, updateChangeInfoForEntity, setChangeInfoForEntity, ref listUsedContext));
            if (files.Count > 0)
            {
                fileContext.SaveChanges(SaveOptions.DetectChangesBeforeSave);
                listUsedContext.Add(new UsedContext(fileContext, true));
            }

            tObj.TSparesList = new ObservableCollection<PMS_TObject_Spare>();
            MainContext spareContext = MainEntity.CreateCurrentContext();
            List<PMS_Object_Spare> spares = PMS_Object_Spare.GetAllForObject(this, true, true, false, spareContext);
            foreach (PMS_Object_Spare spare in spares) 
                tObj.TSparesList.Add(spare.CreateTRefSpareForTOwnerBaseOnCurrentRefInTransact(tObj, updateChangeInfoForEntity, setChangeInfoForEntity, ref listUsedContext) as PMS_TObject_Spare);
            if (spares.Count > 0)
            {
                spareContext.SaveChanges(SaveOptions.DetectChangesBeforeSave);
                listUsedContext.Add(new UsedContext(spareContext, true));
            }

            tObj.TJobList = new ObservableCollection<PMS_TJob>();
            MainContext jobContext = MainEntity.CreateCurrentContext();
            // Jobs are collected into TJobList the same way, one template job per object job.
            List<PMS_Job> jobs = PMS_Job.GetForObject(this, true, false, jobContext);
            foreach (PMS_Job job in jobs)
                tObj.TJobList.Add(job.CreateTJobForTObjlBaseOnCurrentJobInTransact(tObj, updateChangeInfoForEntity, setChangeInfoForEntity, ref listUsedContext));
            if (jobs.Count > 0)
            {
                jobContext.SaveChanges(SaveOptions.DetectChangesBeforeSave);
                listUsedContext.Add(new UsedContext(jobContext, true));
            }
        }

        #endregion

        #region Освобождение объектов от шаблона

        /// <summary>
        /// Присваивает значения объекту PMS.TObject и обнуляет свойства PMS_Object
        /// </summary>
        internal void SubordinateToTempl(ref PMS_TObject tObj)
        {
            // Reads through the public getters, so an object that already uses a template would
            // copy the template's values. CreateTObjForTemplBaseOnCurrentObjInTransact calls this
            // before IdTObject is assigned.
            tObj.Name = Name; tObj.Producer = Producer; tObj.Type = Type; tObj.IsCritical = IsCritical; tObj.IsSystem = IsSystem;
            // Caches the new template object so later getters can read it without a query.
            TObject = tObj;
            // Clearing the own columns lets the template values show once IdTObject points at
            // tObj. Name goes through its setter, which stores null.
            Name = null; Producer = null; Type = null; IsCritical = null; IsSystem = null;
        }

        /// <summary>
        /// Указанная коллекция объектов коллекции PMS.Object освобождаются (свойство IdTObj = null) в рамках транзакции
        /// </summary>
        internal static void FreeObjectsFromTemplInTransact(PMS_Template template, List<PMS_Object> objsUsedTObj, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // An empty list returns at once, with no context saved or registered.
            if (objsUsedTObj.Count == 0) return;
            // All objects are saved through the first object's current context. The list is
            // expected to share that one context, since SaveChanges is called only once.
            MainContext context = objsUsedTObj[0]._currentContext;
            foreach (PMS_Object obj in objsUsedTObj)
            {
                // Releases each object on its own. The children are not visited here, unlike
                // FreeFromTemplInTransact.
                obj.FreeFromTempl(template.Id);
                updateChangeInfoForEntity(obj, true);
            }
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            listUsedContext.Add(new UsedContext(context, true));
        }

        /// <summary>
        /// Объект и все его дочерние объекты освобождаются (свойство IdTObj = null) в рамках транзакции
        /// </summary>
        internal void FreeFromTemplInTransact(int templateId, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // A sub-template link object keeps its files, spares, jobs and children as they are;
            // only its own template ids are released below.
            if (!IsUseTemplateLink)
            {
                // Template-derived files, spares and jobs are released before the children and the
                // object itself, while TObject and the template ids are still set.
                FreeObjPropertiesInTransact(updateChangeInfoForEntity, ref listUsedContext);

                MainContext objsContext = MainEntity.CreateCurrentContext();
                // Only direct children tied to this template, directly or through a link, are
                // visited, and each recursion repeats the same steps one level down.
                List<PMS_Object> objChildren = GetChildrenUsedTempl(templateId, true, objsContext);
                foreach (PMS_Object childObj in objChildren)
                    childObj.FreeFromTemplInTransact(templateId, updateChangeInfoForEntity, ref listUsedContext);
                // The children were loaded into objsContext, so their changes are saved and
                // registered only when any were found.
                if (objChildren.Count > 0)
                {
                    objsContext.SaveChanges(SaveOptions.DetectChangesBeforeSave);
                    listUsedContext.Add(new UsedContext(objsContext, true));
                }
            }
            // The object's own change is left to its caller's context. FreeObjectFromTempl saves
            // it afterwards.
            FreeFromTempl(templateId);
            updateChangeInfoForEntity(this, true);
        }

        /// <summary>
        /// Объект освобождается (свойство IdTObj = null) в рамках транзакции
        /// </summary>
        internal void FreeFromTempl(int templateId)
        {
            // Runs first, while the template ids are still set, so the shown name becomes the
            // object's own. For example, template "Pump" with link "Aux" and postfix turns a
            // nameless object into "Pump Aux".
            if (NameBySelf == null) NameBySelf = NameByTempl;

            // Reads TObject, so the template object must be loaded. A match on the template copies
            // its values into the own columns and drops both links.
            if (TObject.IdTemplate == templateId)
            {
                // Setting these while IdTObject is still set writes the own columns, which become
                // visible once the ids are cleared just after.
                Producer = TObject.Producer; Type = TObject.Type; IsCritical = TObject.IsCritical; IsSystem = TObject.IsSystem;
                IdTObject = null; IdTObjectSubLink = null;
            }
            else if (IsUseTemplateLink && TObjectSubLink.IdTemplate == templateId) IdTObjectSubLink = null;
        }

        /// <summary>
        /// Это – объект ссылается на объект другого состояния. Поэтому здесь не обновляются ChangeInfo, State не меняется и удаления для него не создаются
        /// </summary>
        internal void FreeObjPropertiesInTransact(PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // Only the items that came from the template are fetched; the object's own files,
            // spares and jobs are not touched.
            List<PMS_Entity_File> objFiles = PMS_Object_File.GetOnlyTemplForObject(this).Cast<PMS_Entity_File>().ToList();
            List<PMS_Entity_Spare> objSpares = PMS_Object_Spare.GetOnlyTemplForObject(this).Cast<PMS_Entity_Spare>().ToList();
            List<PMS_Job> objJobs = PMS_Job.GetOnlyTemplForObject(this);

            PMS_Entity_File.FreeRefFilesFromTemplInTransact(objFiles, updateChangeInfoForEntity, ref listUsedContext);
            PMS_Entity_Spare.FreeRefSparesFromTemplInTransact(objSpares, updateChangeInfoForEntity, ref listUsedContext);
            // The true flag is passed through to the job release and its effect is not visible
            // here.
            PMS_Job.FreeJobsFromTemplInTransact(objJobs, true, updateChangeInfoForEntity, ref listUsedContext);
        }

        #endregion

        #region Сброс полей объектов
        
        /// <summary>
        /// Для указанной коллекции объектов коллекции PMS.Object сбрасывает необязательные поля для системных объектов (Заводской номер, Каталожный номер и Год выпуска) в рамках транзакции
        /// </summary>
        internal static void CleanObjectFieldsForSystemInTransact(List<PMS_Object> objsUsedTObj, ref List<UsedContext> listUsedContext)
        {
            // An empty list returns without saving or registering a context.
            if (objsUsedTObj.Count == 0) return;
            MainContext context = objsUsedTObj[0]._currentContext;
            // Tracks whether this object actually lost a value, so change info and the old copy
            // are touched only for objects that changed.
            bool isChanged;
            foreach (PMS_Object obj in objsUsedTObj)
            {
                isChanged = false;
                if (obj.SerialNumber != null)
                {
                    obj.SerialNumber = null;
                    isChanged = true;
                }
                if (obj.CatalogueNumber != null)
                {
                    obj.CatalogueNumber = null;
                    isChanged = true;
                }
                if (obj.ProductionYear != null)
                {
                    obj.ProductionYear = null;
                    isChanged = true;
                }
                if (isChanged)
                {
                    // Updates the change info directly through the manager, not through a callback
                    // passed in by the caller.
                    ChangingEntityManager.UpdateChangeInfo(obj.ChangeInfo);
                    // A stored old copy would still hold the cleared values, so it is emptied and
                    // the flag in the change info is reset.
                    if (obj.IsOldCopyNonEmpty)
                    {
                        // The old copy is attached to the shared context, so it is saved by the
                        // same SaveChanges call as the objects.
                        PMS_IOldCopy oldCopy = obj.GetCurrnetOldCopy();
                        oldCopy.Clear();
                        obj.ChangeInfo.IsOldCopyNonEmpty = false;
                        ((PMS_Object_OldCopy)oldCopy).AttachEntityToNewContext(context);
                    }
                }
            }
            // A single save covers every object in the list, so they all need to be tracked by the
            // first object's context.
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            listUsedContext.Add(new UsedContext(context, true));
        }

        #endregion

        #region Создание объекта с ветками

        /// <summary>
        /// Создает в базе объект со всеми его зависимыми сущностями. Если объект уже был создан, то перемещает текущий объект в указанную папку  ветку. Все изменения вносятся в рамках транзакции
        /// </summary>
        internal void AddWithContentInTransact(ref List<UsedContext> listUsedContext)
        {
            //Внедрение объекта
            base.AddInTransact(ref listUsedContext);
            //Внедение счетчиков объекта
            if (ObjectCounters != null)
                foreach (PMS_Object_Counter pmsCounter in ObjectCounters)
                {
                    // Each counter is re-pointed at this object before it is added, whatever owner
                    // id it held before.
                    pmsCounter.IdObject = Id;
                    pmsCounter.AddInTransact(ref listUsedContext);
                }
            //Внедрение файлов
            if (Files != null)
                foreach (PMS_Object_File pmsFile in Files)
                {
                    pmsFile.IdFileOwner = Id;
                    // Files and spares are tied to existing library entries, not created as new
                    // library items.
                    pmsFile.AddWithExistedFileFromLibInTransact(ref listUsedContext);
                }
            //Внедрение запчастей
            if (Spares != null)
                foreach (PMS_Object_Spare pmsSpare in Spares)
                {
                    pmsSpare.IdSpareOwner = Id;
                    pmsSpare.AddWithExistedSpareFromLibInTransact(ref listUsedContext);
                }
            //Внедрение выполнений
            if (Jobs != null)
                foreach (PMS_Job pmsJob in Jobs)
                {
                    pmsJob.IdObject = Id;
                    // Jobs are added with their own content, recursively.
                    pmsJob.AddWithContentInTransact(ref listUsedContext);
                }
            //Внедрение дочерних объектов
            if (ObjectChildren != null)
                foreach (PMS_Object pmsChildObject in ObjectChildren)
                {
                    // A positive Id marks a child already stored. It is reparented and saved right
                    // away through its own context, which is not added to the shared list of
                    // contexts.
                    if (pmsChildObject.Id > 0)//Объект уже существует
                    {
                        // A stored child with no context gets a fresh one before the parent change
                        // is saved.
                        if (pmsChildObject._context == null) pmsChildObject.AttachEntityToNewContext(null);
                        pmsChildObject.IdParent = Id;
                        pmsChildObject.Save(SaveOptions.DetectChangesBeforeSave);
                    }
                    else
                    {
                        // A new child gets the parent key first and then runs the same full add,
                        // so a whole in-memory branch is added in one call.
                        pmsChildObject.IdParent = Id;
                        pmsChildObject.AddWithContentInTransact(ref listUsedContext);
                    }
                }
        }

        #endregion

        #region Удаление объекта со всем его содержиммым

        /// <summary>
        /// Удаляет все зависимые объекты с текущим объектом. Все изменения вносятся в рамках транзакции
        /// </summary>
        internal void DeleteObjPropertiesInTransact(ref List<UsedContext> listUsedContext)
        {
            // Loads only the lists that are still null, so none of the following deletes gets a
            // null list.
            LoadingAllProperties();
            PMS_Job.DeleteJobListInTransact(Jobs, ref listUsedContext);
            PMS_Entity_File.DeleteFileListInTransact(Files.Cast<PMS_Entity_File>().ToList(), ref listUsedContext, true);
            // The waiting state is passed along, so counters of an object that still waits for
            // acceptance can be handled differently.
            PMS_Object_Counter.DeleteObjectCounterListInTransact(ObjectCounters.ToList(), State == EntityState.Waiting, ref listUsedContext);
            PMS_Entity_Spare.DeleteSpareListInTransact(Spares.Cast<PMS_Entity_Spare>().ToList(), ref listUsedContext);
        }

        /// <summary>
        /// Удаляет текущий объект (вместе с ветками - Если объект не используется). Все изменения вносятся в рамках транзакции
        /// </summary>
        internal void DeleteInTransact(ref List<UsedContext> listUsedContext, PMS_ChangingEntity.CreateRemovingCommandIfRequired<PMS_Object> createRemovingCommand)
        {
            // The removing command is requested for this object before its children. Each
            // recursion then requests one for its child in the same way.
            createRemovingCommand(this);
            // Children are loaded into this object's context so they share its tracking. Delete
            // attaches a new context first so that this context exists.
            if (ObjectChildren == null) LoadChildren(false, true, _context);
            foreach (PMS_Object childObj in ObjectChildren)
            {
                childObj.DeleteInTransact(ref listUsedContext, createRemovingCommand);
            }//!!!этот цикл обязательно должен идти ДО DeleteObjPropertiesInTransact - иначе дочерние объекты не удалятся!!!
            DeleteObjPropertiesInTransact(ref listUsedContext);
            // The row itself goes last, after its children and dependents.
            ChangingEntityManager<PMS_Object>.DeleteInTransact(this, false, ref listUsedContext);
        }

        /// <summary>
        /// Удаляет текущий объект вместе с ветками. Все изменения вносятся в рамках транзакции
        /// </summary>
        internal void DeleteWithChildrenInTransact(ref List<UsedContext> listUsedContext)
        {
            // Same depth-first order as DeleteInTransact but with no removing commands, so the
            // whole branch is deleted outright.
            if (ObjectChildren == null) LoadChildren(false, true, _context);
            foreach (PMS_Object childObj in ObjectChildren)
            {
                childObj.DeleteWithChildrenInTransact(ref listUsedContext);
            }//!!!этот цикл обязательно должен идти ДО DeleteObjPropertiesInTransact - иначе дочерние объекты не удалятся!!!
            DeleteObjPropertiesInTransact(ref listUsedContext);
            ChangingEntityManager<PMS_Object>.DeleteInTransact(this, false, ref listUsedContext);
        }

        #endregion

        #region Удаление шаблонов

        /// <summary>
        /// Удаляет findingTObj со всем всем его содержиммым (Если объект не используется). Все изменения вносятся в рамках транзакции
        /// </summary>
        internal void DeleteOnlyUsedTemplInTransact(int curTemplId, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, PMS_ChangingEntity.CreateRemovingCommandIfRequired<PMS_Object> createRemovingCommand,
            ref List<UsedContext> listUsedContext, ref List<int> delIdObj)
        {
            // Such an object is not deleted with the template. It is cut loose from its parent and
            // stays in the database as a top-level object.
            if (!IsUseTemplate || (IsUseTemplateRoot && TObject.IdTemplate != curTemplId))//Объект утратил шаблон либо является chidTObj'ом родителя, который в свою очередь является объектом другого шаблона
            {
                IdParent = null;
                updateChangeInfoForEntity(this, true);
            }
            else
            {
                // Children are loaded with their template objects included, because the recursive
                // test above reads TObject and TObject.IdTemplate.
                MainContext objChildrenContext = MainEntity.CreateCurrentContext();
                if (ObjectChildren == null) LoadChildren(true, true, objChildrenContext);
                foreach (PMS_Object childObj in ObjectChildren)
                {
                    childObj.DeleteOnlyUsedTemplInTransact(curTemplId, updateChangeInfoForEntity, createRemovingCommand, ref listUsedContext, ref delIdObj);
                }
                // The detached or deleted children live in objChildrenContext, so that context is
                // saved and registered only when there were children.
                if (ObjectChildren.Count > 0)
                {
                    objChildrenContext.SaveChanges(SaveOptions.DetectChangesBeforeSave);
                    listUsedContext.Add(new UsedContext(objChildrenContext, true));
                }
                
                DeleteObjPropertiesInTransact(ref listUsedContext);
                createRemovingCommand(this);
                // Runs on this object's current context, so the deletion becomes part of the
                // caller's later save.
                CheckForDelete_AddRemoveCommand(ref listUsedContext, _currentContext);
                // Recording the id lets the list-level caller skip this object if it also appears
                // in its own list.
                delIdObj.Add(Id);
            }
        }

        /// <summary>
        /// Указанная коллекция объектов удаляется с учетом используемых шаблонов. Все изменения вносятся в рамках транзакции
        /// </summary>
        internal static void DeleteObjListOnlyUsedTempInTransact(int curTemplId, List<PMS_Object> objsForDeleting, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity,
            PMS_ChangingEntity.CreateRemovingCommandIfRequired<PMS_Object> createRemovingCommand, ref List<UsedContext> listUsedContext)
        {
            // A null or empty list returns without touching any context.
            if (objsForDeleting == null || objsForDeleting.Count == 0) return;
            MainContext context = objsForDeleting[0]._currentContext;

            List<int> delIdObj = new List<int>();
            foreach (PMS_Object obj in objsForDeleting)
            {
                // An object already deleted through a parent's recursion is detached, so the
                // shared context does not process it twice. For example, with list [5, 7] where 7
                // is a child of 5, handling 5 records 7 and 5, and then 7 is only detached.
                if (delIdObj.Where(i => i == obj.Id).Any()) obj.DetachEntityFromContext(context);
                else obj.DeleteOnlyUsedTemplInTransact(curTemplId, updateChangeInfoForEntity, createRemovingCommand, ref listUsedContext, ref delIdObj);
            }

            // One save covers the whole list, which is expected to share the first object's
            // current context.
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            listUsedContext.Add(new UsedContext(context, true));
        }

        #endregion

        #region Принятие предложений

        internal override void AcceptInTransact(ref List<UsedContext> listUsedContext, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfo, MainContext context = null)
        {
            // The object itself is accepted first, then every counter that belongs to it.
            base.AcceptInTransact(ref listUsedContext, updateChangeInfo, context);

            //Если объект уже добавлен, принимаем все его счётчики
            List<PMS_Object_Counter> acceptingObjCounter = PMS_Object_Counter.GetForObjectWithCounters(this);
            ChangingEntityManager<PMS_Object_Counter>.AcceptEntityListInTransact(acceptingObjCounter, ref listUsedContext, updateChangeInfo);
        }

        #endregion
        
        #endregion

        #region Выборка из базы данных

        /// <summary>
        /// Получает все объекты для указанных судна и разделов
        /// </summary>
        public static ObservableCollection<PMS_Object> GetAllForShip(int? shipId, List<int> partitions, bool isLoadObjInState_NormalOnlyEdit, bool isLoadObjInState_Waiting)
        {
            ObservableCollection<PMS_Object> ListEntity = new ObservableCollection<PMS_Object>();
            using (var context = MainEntity.CreateCurrentContext())
            {
                IQueryable<pms_Object> records = context.pms_Objects
                    .Include(ChangeInfoRecord.EntityName)
                    .Include(string.Format("{0}.{1}", PMS_TObject.EntityName, PMS_Template.EntityName))
                    .Include(PMS_TObject.EntityNameSubLink);

                if (shipId != null) records = from item in records where item.IdShip == shipId select item;

                // A null list means no partition filter. Objects with no partition pass any
                // filter, so they show for every partition selection.
                if (partitions != null) records = from item in records where (item.IdPartition == null || partitions.Contains((int)item.IdPartition)) select item;

                // The two flags only widen the result. With both false, objects in the edit-only
                // state and objects waiting for acceptance are left out.
                if (!isLoadObjInState_NormalOnlyEdit) records = from item in records where item.C_ChangeInfo.State != (int)EntityState.NormalOnlyEdit select item;
                if (!isLoadObjInState_Waiting) records = from item in records where item.C_ChangeInfo.State != (int)EntityState.Waiting select item;

                // Rows are wrapped while the context is still open; after the using block the
                // wrappers cannot load anything more through it.
                foreach (var item in records)
                    ListEntity.Add(new PMS_Object(item));
            }
            return ListEntity;
        }

        /// <summary>
        /// Получает все подтверждённые объекты для указанных судна и разделов
        /// </summary>
        public static ObservableCollection<PMS_Object> GetAllForShip(int? shipId, List<int> partitions)
        {
            ObservableCollection<PMS_Object> ListEntity = new ObservableCollection<PMS_Object>();
            using (var context = MainEntity.CreateCurrentContext())
            {
                // Only the template object and the link are included, not their template or the
                // change info, so TemplateName and state-based members need more loading.
                IQueryable<pms_Object> records = context.pms_Objects.Include(PMS_TObject.EntityName)
                            .Include(PMS_TObject.EntityNameSubLink);

                // Objects waiting for acceptance are never returned by this overload.
                records = from item in records where item.C_ChangeInfo.State != (int)EntityState.Waiting select item;
                if (shipId != null) records = from item in records where item.IdShip == shipId select item;
                if (partitions != null) records = from item in records where (item.IdPartition == null || partitions.Contains((int)item.IdPartition)) select item;

                foreach (var item in records)
                    ListEntity.Add(new PMS_Object(item));
            }
            return ListEntity;
        } 

        public static List<PMS_Object> GetHeardObjectsForShip(int? shipId)
        {
            List<PMS_Object> ListEntity = new List<PMS_Object>();
            using (var context = MainEntity.CreateCurrentContext())
            {
                // Returns only top-level objects, those with no parent. Nothing is included, so
                // template-dependent getters find TObject null.
                var records = from item in context.pms_Objects
                              where item.IdParent == null
                              select item;

                if (shipId != null) records = from item in records where item.IdShip == shipId select item;

                foreach (var item in records)
                    ListEntity.Add(new PMS_Object(item));
            }
            return ListEntity;
        }

        public static ObservableCollection<PMS_Object> GetWaitingForShip(int? shipId, EntityItem<PMS_Partition> partition, List<int> availablePartitions)
        {
            ObservableCollection<PMS_Object> ListEntity = new ObservableCollection<PMS_Object>();
            using (var context = MainEntity.CreateCurrentContext())
            {
                IQueryable<pms_Object> records = context.pms_Objects.Include(ChangeInfoRecord.EntityName);

                if (shipId != null) records = from item in records where item.IdShip == shipId select item;

                // The partition selection picks the filter: All limits to the available partitions
                // (no limit when that list is null), None keeps objects without a partition, and
                // Specific keeps one partition id.
                switch (partition.Type)
                {
                    case TypeItem.All: if (availablePartitions != null) records = from item in records where (item.IdPartition == null || availablePartitions.Contains((int)item.IdPartition)) select item;
                        break;
                    case TypeItem.None: records = from item in records where item.IdPartition == null select item;
                        break;
                    case TypeItem.Specific: records = from item in records where item.IdPartition == partition.IdItem select item;
                        break;
                }

                // Only objects still waiting for acceptance are returned, the opposite of the
                // other ship queries.
                records = from item in records where item.C_ChangeInfo.State == (int)EntityState.Waiting select item;

                foreach (var item in records)
                {
                    PMS_Object entity = new PMS_Object(item);
                    // Exchange packages are loaded for each object while the context is still
                    // open.
                    entity.ChangeInfo.LoadExImPackages();
                    ListEntity.Add(entity);
                }
            }
            return ListEntity;
        }

        public static List<PMS_Object> GetObjectsLinkedToSpareForShip(int? shipId, int spareLibId)
        {
            List<PMS_Object> ListEntity = new List<PMS_Object>();
            List<pms_Object> idObjs;
            using (var context = MainEntity.CreateCurrentContext())
            {
                // A link counts only when both the link and its object are confirmed and the
                // link's ship spare comes from the given library spare.
                var objSpares = from os in context.pms_Object_Spares
                                where os.C_ChangeInfo.State != (int)EntityState.Waiting
                                where os.pms_Spare_Ship.IdSpareLib == spareLibId && (os.pms_Object.C_ChangeInfo.State != (int)EntityState.Waiting)
                                select os;
                if (shipId != null) objSpares = from item in objSpares where item.pms_Object.IdShip == shipId select item;
                // Distinct removes objects that hold the same spare through several links.
                idObjs = (from i in objSpares select i.pms_Object).Distinct().ToList();
            }

            foreach (var item in idObjs)
            {
                // Each object is read again by id after the query context closes, so each result
                // is loaded on its own with the includes of createContextAndEntity.
                PMS_Object entityObj = new PMS_Object(item.Id);
                ListEntity.Add(entityObj);
            }
            
            return ListEntity;
        }

        public static int GetCountOfWaitingForShip(int? shipId, List<int> availablePartitions)
        {
            using (var context = MainEntity.CreateCurrentContext())
            {
                var records = context.pms_Objects.AsQueryable();
                if (shipId != null) records = from item in records where item.IdShip == shipId select item;
                if (availablePartitions != null) records = from item in records where (item.IdPartition == null || availablePartitions.Contains((int)item.IdPartition)) select item;
                // Counts waiting objects with the same ship and partition rules as
                // GetWaitingForShip with TypeItem.All.
                return (from item in records where item.C_ChangeInfo.State == (int)EntityState.Waiting select item).Count();
            }
        }

        /// <summary>
        /// Заполняет коллекцию дочерних объектов
        /// </summary>
        /// <param name="inCommonContext">Определяет, будет ли использоваться общий контекст для текущей сущности и ее потомков</param>
        public void LoadChildren(bool loadTObj, bool inCommonContext, MainContext Context = null)
        {
            // Always replaces the children list, so earlier in-memory changes to it are lost.
            ObjectChildren = new ObservableCollection<PMS_Object>();
            if (Context == null) Context = MainEntity.CreateCurrentContext();

            var records = Context.pms_Objects.Include(ChangeInfoRecord.EntityName);
            // Template objects are included only on request, which the template-deletion path
            // needs.
            if (loadTObj) records = records.Include(PMS_TObject.EntityName).Include(PMS_TObject.EntityNameSubLink);
            var children = from item in records where item.IdParent == Id select item;
            foreach (pms_Object item in children)
                if (inCommonContext) ObjectChildren.Add(new PMS_Object(item, Context));
                else ObjectChildren.Add(new PMS_Object(item));

            // With inCommonContext false the context is disposed even when the caller passed it
            // in. With true it stays open and owned by the children, so the caller must dispose it
            // later.
            if (!inCommonContext) Context.Dispose();
        }

        /// <summary>
        /// Получает объекты-дети, которые используют указанный шаблон
        /// </summary>
        public List<PMS_Object> GetChildrenUsedTempl(int templateId, bool inCommonContext, MainContext Context = null)
        {
            List<PMS_Object> objectChildren = new List<PMS_Object>();
            if (Context == null) Context = MainEntity.CreateCurrentContext();

            IQueryable<pms_Object> records = Context.pms_Objects.Include(ChangeInfoRecord.EntityName).Include(PMS_TObject.EntityName).Include(PMS_TObject.EntityNameSubLink);
            // Only direct children that use some template are candidates; the next filter picks
            // those whose template object or link belongs to the given template.
            records = from item in records where item.IdParent == Id && item.IdTObject != null select item;
            records = from item in records where item.pms_TObject.IdTemplate == templateId || (item.pms_TObjectSubLink != null && item.pms_TObjectSubLink.IdTemplate == templateId) select item;
            foreach (pms_Object item in records)
                if (inCommonContext) objectChildren.Add(new PMS_Object(item, Context));
                else objectChildren.Add(new PMS_Object(item));
            // Same ownership rule as LoadChildren: the context is disposed here unless the
            // children share it.
            if (!inCommonContext) Context.Dispose();
            return objectChildren;
        }

        public List<PMS_Object> GetOnlyConfirmAndNonTemplChildren(bool inCommonContext, MainContext Context = null)
        {
            List<PMS_Object> resObjs = new List<PMS_Object>();
            if (Context == null) Context = MainEntity.CreateCurrentContext();
            
            // Direct children with no template of their own, and without those waiting for
            // acceptance, are the ones CreateTObjForTemplBaseOnCurrentObjInTransact turns into
            // template objects.
            var objord = from item in Context.pms_Objects.Include(ChangeInfoRecord.EntityName) where item.IdParent == Id && item.IdTObject == null select item;
            objord = from item in objord where item.C_ChangeInfo.State != (int)EntityState.Waiting select item;
            foreach (pms_Object item in objord)
                if (inCommonContext) resObjs.Add(new PMS_Object(item, Context));
                else resObjs.Add(new PMS_Object(item));
            if (!inCommonContext) Context.Dispose();
            return resObjs;
        }

        /// <summary>
        /// The ids of all the objects under the object, at every depth; with onlyConfirm those that
        /// wait for acceptance (and the objects under them) are left out.
        /// </summary>
        public static List<int> GetChildrenIdList(int objId, bool onlyConfirm)
        {
            List<int> result = new List<int>();
            using (var context = MainEntity.CreateCurrentContext())
            {
                int waiting = (int)EntityState.Waiting;
                // Breadth-first walk, one query per tree level. Only ids returned by the query go
                // into the next level, so a left-out child also leaves out its whole branch.
                List<int> level = new List<int> { objId };
                while (level.Count > 0)
                {
                    var children = context.pms_Objects.Where(item => item.IdParent.HasValue && level.Contains(item.IdParent.Value));
                    if (onlyConfirm) children = children.Where(item => item.C_ChangeInfo.State != waiting);
                    // Except drops ids already collected, so a parent loop cannot make the walk
                    // run forever. For example, 1 with children 2 and 3, and 2 with child 4, gives
                    // the levels [2,3], then [4], then an empty level, and the result [2,3,4].
                    level = children.Select(item => item.Id).ToList().Except(result).ToList();
                    result.AddRange(level);
                }
            }
            return result;
        }

        /// <summary>
        /// The object, when it exists and no longer waits for acceptance; otherwise null.
        /// </summary>
        public static PMS_Object GetObjectIfExistAndConfirm(int objId)
        {
            using (var context = MainEntity.CreateCurrentContext())
            {
                // The state is cast to an int local first so the query compares it with the
                // integer column.
                int waiting = (int)EntityState.Waiting;
                pms_Object obj = context.pms_Objects.FirstOrDefault(item => item.Id == objId && item.C_ChangeInfo.State != waiting);
                return obj != null ? new PMS_Object(obj) : null;
            }
        }

        public static List<int> GetOnlyConfirmAndNonTemplChildren(int objParentId)
        {
            List<int> resObjs = new List<int>();
            using (var context = MainEntity.CreateCurrentContext())
            {
                // Ids only, with the same rules as the instance overload: direct children, no
                // template, not waiting.
                var objord = from item in context.pms_Objects where item.IdParent == objParentId && item.IdTObject == null select item;
                objord = from item in objord where item.C_ChangeInfo.State != (int)EntityState.Waiting select item;
                resObjs = objord.Select(item => item.Id).ToList();
            }
            return resObjs;
        }

        public void LoadingAllProperties()
        {
            // Each list is loaded only when it is still null, so lists a caller already set or
            // changed are kept.
            if (Files == null) Files = PMS_Object_File.GetAllForObject(this, false, false);
            if (Jobs == null) Jobs = PMS_Job.GetForObject(this, false, false);
            if (Spares == null) Spares = PMS_Object_Spare.GetAllForObject(this, false, false, false);
            if (ObjectCounters == null) ObjectCounters = PMS_Object_Counter.GetForObject(this);
        }

        public void LoadCounters(bool loadWithCounterValues, bool withMakets)
        {
            // Always reloads the counters, replacing any earlier list.
            ObjectCounters = PMS_Object_Counter.GetAllForObjectWithFullInfo(this, withMakets);
            if (loadWithCounterValues)
                foreach (var item in ObjectCounters)
                    if (item.IdCounter != null) item.Counter.LoadLastLogRecord(); //Загружаем последнюю запись по счётчику - чтобы получить актуальное значение
            OnPropertyChanged(new PropertyChangedEventArgs("ObjectCounters"));
        }

        #endregion

        #region Добавление / сохранение / удаление

        /// <summary>
        /// Сохраняет объект в базе, предварительно выполняя "зачистку" полей
        /// </summary>
        public bool Save()
        {
            // System objects have their optional fields cleared before the base save.
            AdditionalProcessing();
            return base.Save();
        }

        /// <summary>
        /// Освобождает объект от шаблона в базе, предварительно выполняя "зачистку" полей
        /// </summary>
        public void FreeObjectFromTempl(PMS_Template template, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity)
        {
            // FreeFromTemplInTransact saves child contexts as it goes; all of them commit or roll
            // back together under this transaction scope.
            using (TransactionScope transScope = dbEntity.CreateTransaction())
            {
                List<UsedContext> listUsedContext = new List<UsedContext>();
                try
                {
                    FreeFromTemplInTransact(template.Id, updateChangeInfoForEntity, ref listUsedContext);

                    // This object's own changes are saved last through its own context, which is
                    // then added so it gets accepted and disposed with the others.
                    Save(SaveOptions.DetectChangesBeforeSave);
                    listUsedContext.Add(new UsedContext(_context, true));
                    // Changes are accepted on each context only after Complete, so a failure
                    // anywhere leaves all contexts with their pending changes and skips the
                    // acceptance.
                    transScope.Complete();
                    foreach (UsedContext uc in listUsedContext) uc.Context.AcceptAllChanges();
                }
                finally { foreach (UsedContext uc in listUsedContext) uc.DisposeContextOnRequest(); }
            }
        }

        /// <summary>
        /// Добавляет объект в базу, предварительно выполняя "зачистку" полей
        /// </summary>
        public void Add()
        {
            AdditionalProcessing();
            // Only this object is added; use AddWithBranch to add counters, files, spares, jobs
            // and children as well.
            AddComplex();
        }

        /// <summary>
        /// Добавляет объект в базу вместе со всем содержимым - данные всех зависимых объектов (Объект выполнения, Файл и др.)
        /// </summary>
        public void AddWithBranch()
        {
            using (TransactionScope transScope = dbEntity.CreateTransaction())
            {
                List<UsedContext> listUsedContext = new List<UsedContext>();
                try
                {
                    // Adds the object, its dependents and its in-memory children inside one
                    // transaction.
                    AddWithContentInTransact(ref listUsedContext);

                    transScope.Complete();
                    foreach (UsedContext uc in listUsedContext) uc.Context.AcceptAllChanges();
                }
                finally { foreach (UsedContext uc in listUsedContext) uc.DisposeContextOnRequest(); }
            }
        }

        /// <summary>
        /// Внедряет объект по PMS.TObject и для родительского объекта под контролем транзакции
        /// </summary>
        public static PMS_Object AddObjectByTObject(PMS_TObject tObj, int? objParentId, int? partitionId, int? shipId, PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoForEntity)
        {
            PMS_Object pmsObject = null;
            using (TransactionScope transScope = dbEntity.CreateTransaction())
            {
                List<UsedContext> listUsedContext = new List<UsedContext>();
                try
                {
                    // Creates only this object and its files, spares and jobs from the template
                    // object; template children are not created here.
                    pmsObject = CreateAndAddObjByTObjForParentInTransact(tObj, objParentId, partitionId, shipId, setChangeInfoForEntity, ref listUsedContext);

                    transScope.Complete();
                    foreach (UsedContext uc in listUsedContext) uc.Context.AcceptAllChanges();
                }
                finally { foreach (UsedContext uc in listUsedContext) uc.DisposeContextOnRequest(); }
            }
            return pmsObject;
        }
        #endregion

        #region Удаление объекта со всем его содержимым

        /// <summary>
        /// Удаляет текущий объект. Если надо, создаёт команду удаления
        /// </summary>
        public void Delete(PMS_ChangingEntity.CreateRemovingCommandIfRequired<PMS_Object> createRemovingCommand)
        {
            // Gives the object a fresh context first, which DeleteInTransact uses to load children
            // into the same tracking.
            AttachEntityToNewContext(null);
            using (TransactionScope transScope = dbEntity.CreateTransaction())
            {
                List<UsedContext> listUsedContext = new List<UsedContext>();
                try
                {
                    DeleteInTransact(ref listUsedContext, createRemovingCommand);
                    transScope.Complete();
                    foreach (UsedContext uc in listUsedContext) uc.Context.AcceptAllChanges();
                }
                finally { foreach (UsedContext uc in listUsedContext) uc.DisposeContextOnRequest(); }
            }
        }

        #endregion

        #region Удаление шаблонов

        /// <summary>
        /// Проверяет наличие объекта, использующего указанный шаблон
        /// </summary>
        /// <param name="usedByVissibleShips">Определяет является ли объект использующий данный шаблон видимым для просмотра</param>
        public static bool IsExistObjectsUsedThisTObj(PMS_TObject tObj, out bool usedByVissibleShips)
        {
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                // A sub-template link is used through IdTObjectSubLink, while a plain template
                // object is used through IdTObject. Only the distinct ship ids are fetched.
                var shipIds = tObj.IsLinkOnSubTempl ? (from item in context.pms_Objects where item.IdTObjectSubLink == tObj.Id select item.IdShip).Distinct().ToList() //Объект используется внутренней ссылкой
                    : (from item in context.pms_Objects where item.IdTObject == tObj.Id select item.IdShip).Distinct().ToList();//Объект используется шаблоном со всем содержимым и ветками
                if (shipIds.Count() == 0)
                {
                    usedByVissibleShips = false;
                    return false;
                }
                // In company mode the result is visible only if at least one using ship is not
                // hidden. Otherwise any use counts as visible.
                if (CommonInfo.Module_IsTypeCompany)
                {
                    List<Ship> visibleShips = Ship.GetAll(false).Where(i => !i.IsHidden).ToList();
                    usedByVissibleShips = (visibleShips.Count() == 0 ? false : visibleShips.Where(ship => shipIds.Contains(ship.Id)).Any());
                }
                else usedByVissibleShips = true;
                return true;
            }
        }

        /// <summary>
        /// Получает все объекты, который используют указанный объект-шаблон
        /// </summary>
        public static List<PMS_Object> GetObjectsUsedThisTObj(PMS_TObject tObj, bool loadObjCounters, bool loadTempl, bool inCommonContext, bool needCleanForSystem = false)
        {
            List<PMS_Object> objects = new List<PMS_Object>();
            MainContext context = MainEntity.CreateCurrentContext();
            // Change info is always included; template objects and counters are included only on
            // request.
            var records = context.pms_Objects.Include(ChangeInfoRecord.EntityName);
            if (loadTempl) records = records.Include(PMS_TObject.EntityName).Include(PMS_TObject.EntityNameSubLink);
            if (loadObjCounters) records = records.Include(PMS_Object_Counter.EntitySetName);
            
            IQueryable<pms_Object> usingRecords = null;
            if (tObj.IsLinkOnSubTempl) usingRecords = from item in records where item.IdTObjectSubLink == tObj.Id select item; //Объект используется внутренней ссылкой
            else usingRecords = from item in records where item.IdTObject == tObj.Id select item;//Объект используется шаблоном со всем содержимым и ветками
            // Keeps only objects that hold a serial number, production year or catalogue number,
            // the same three fields CleanObjectFieldsForSystemInTransact clears.
            if (needCleanForSystem) usingRecords = from item in usingRecords where !string.IsNullOrEmpty(item.SerialNumber) || !string.IsNullOrEmpty(item.ProductionYear) || !string.IsNullOrEmpty(item.CatalogueNumber) select item;
            PMS_Object obj;
            foreach (pms_Object item in usingRecords)
            {
                obj = inCommonContext ? new PMS_Object(item, context) : new PMS_Object(item);
                // The wrappers are pointed at the given template object, and for a link also at
                // the sub-template's object. The template getters then work even when loadTempl is
                // false.
                if (tObj.IsLinkOnSubTempl) { obj.TObjectSubLink = tObj; obj.TObject = tObj.TObjectOfSubTemplate; }
                else obj.TObject = tObj;

                if (loadObjCounters)
                {
                    obj.ObjectCounters = new ObservableCollection<PMS_Object_Counter>();
                    // The counters come from the included navigation collection, so this needs
                    // loadObjCounters, which adds that include.
                    foreach (pms_Object_Counter objCounter in item.pms_Object_Counters)
                        obj.ObjectCounters.Add(new PMS_Object_Counter(objCounter));
                }
                objects.Add(obj);
            }
            // With inCommonContext true the objects keep the context open; the caller's later save
            // and disposal rely on it.
            if (!inCommonContext) context.Dispose();
            return objects;
        }

        public static List<PMS_Object> GetObjectsUsedThisTObj(int tObjId)
        {
            List<PMS_Object> ListEntity = new List<PMS_Object>();
            using (var context = MainEntity.CreateCurrentContext())
            {
                // Matches only IdTObject, so objects that use the template object through a
                // sub-template link are not found here.
                var records = from item in context.pms_Objects where item.IdTObject == tObjId select item;
                foreach (var item in records)
                    ListEntity.Add(new PMS_Object(item));
            }
            return ListEntity;
        }
        #endregion

        #region Доп. операции

        private void AdditionalProcessing()
        {
            //Системные объекты не могут иметь ненужных для них полей
            if (_entity.EntityState != System.Data.EntityState.Deleted && IsSystem != null && IsSystem == true)
            {
                if (Producer != null) Producer = null;
                if (Type != null) Type = null;
                if (SerialNumber != null) SerialNumber = null;
                if (CatalogueNumber != null) CatalogueNumber = null;
                if (ProductionYear != null) ProductionYear = null;
            }
        }

        #endregion

        #region Oldcopy Functions
        /// <summary>
        /// Возвращает для текущего объекта актуальную строку OldCopy
        /// </summary>
        public PMS_IOldCopy GetCurrnetOldCopy()
        {
            // The old copy is looked up for this object on each call; nothing is cached.
            return PMS_Object_OldCopy.GetOldCopy(this);
        }
        #endregion

        public override string ToString()
        {
            // Returns the shown name, which can be null when the object has no own name and no
            // template.
            return Name;
        }
    }
}
