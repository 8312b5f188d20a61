/*
 * Wraps one pms_TObject row, a node in a template's tree of objects, and exposes its columns as
 * properties that write through to the entity and raise PropertyChanged. Related template, job,
 * spare and change-info wrappers are built lazily, but only when the entity already has that
 * reference or collection loaded; children and files come only from the Load* methods or from
 * assignment. The tree operations (copy, paste, delete, free from template, attach to another
 * template) load what they need and then recurse over TObjectChildren. Multi-step changes run
 * inside a TransactionScope and record every context they touch in a List<UsedContext>:
 * AcceptAllChanges is called on each only after Complete, and all are disposed in finally.
 * AdditionalProcessing runs before Add, Save, AddWithObjects and SaveInTransact, and clears
 * Producer and Type on objects flagged IsSystem.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using DBServices.EDM;
using System.Transactions;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    public partial class PMS_TObject : PMS_TEntity
    {
        /// <summary>
        /// Casts the base class's _entityObj on every access, so base-class operations and this
        /// class always share one entity instance; if the base holds an entity of another type, the
        /// cast throws InvalidCastException.
        /// </summary>
        private EDM.pms_TObject _entity { get { return (EDM.pms_TObject)_entityObj; } set { _entityObj = value; } }
        /// <summary>
        /// Passed to every base constructor below as the entity set these wrappers load from and
        /// save to.
        /// </summary>
        internal static string EntitySetName { get { return "pms_TObjects"; } }
        internal static string EntityName { get { return "pms_TObject"; } }
        internal static string EntityNameSubLink { get { return "pms_TObjectSubLink"; } }

        /// <summary>
        /// Assignments to Id are discarded; the key is always read from the wrapped entity.
        /// </summary>
        public override int Id { get { return _entity.Id; }  set { } }
        /// <summary>
        /// Each setter writes straight into the entity and then raises PropertyChanged with the
        /// property name, even when the new value equals the old one.
        /// </summary>
        public int? IdParent { get { return _entity.IdParent; }  set { _entity.IdParent = value; OnPropertyChanged(new PropertyChangedEventArgs("IdParent")); } }
        public string Name { get { return _entity.Name; } set { _entity.Name = value; OnPropertyChanged(new PropertyChangedEventArgs("Name")); } }
        public string Producer { get { return _entity.Producer; } set { _entity.Producer = value; OnPropertyChanged(new PropertyChangedEventArgs("Producer")); } }
        public string Type { get { return _entity.Type; } set { _entity.Type = value; OnPropertyChanged(new PropertyChangedEventArgs("Type")); } }
        public bool? IsCritical { get { return _entity.IsCritical; } set { _entity.IsCritical = value; OnPropertyChanged(new PropertyChangedEventArgs("IsCritical")); } }
        public bool? IsSystem { get { return _entity.IsSystem; } set { _entity.IsSystem = value; OnPropertyChanged(new PropertyChangedEventArgs("IsSystem")); } }
        public int IdTemplate { get { return _entity.IdTemplate; } set { _entity.IdTemplate = value; OnPropertyChanged(new PropertyChangedEventArgs("IdTemplate")); } }
        public int? IdSubTemplate { get { return _entity.IdSubTemplate; } set { _entity.IdSubTemplate = value; OnPropertyChanged(new PropertyChangedEventArgs("IdSubTemplate")); } }
        public bool UsePostfix { get { return _entity.UsePostfix; }  set { _entity.UsePostfix = value; OnPropertyChanged(new PropertyChangedEventArgs("UsePostfix")); } }
        public override int IdChangeInfo { get { return _entity.IdChangeInfo; } set { _entity.IdChangeInfo = value; OnPropertyChanged(new PropertyChangedEventArgs("IdChangeInfo")); } }        
        /// <summary>
        /// True whenever IdSubTemplate has a value; DeleteInTransact and
        /// FreeObjectsFromTemplInTransact then skip this object's own files, spares and jobs, and
        /// delete also skips its children.
        /// </summary>
        public bool IsLinkOnSubTempl { get { return IdSubTemplate.HasValue; } }
        
        PMS_Template _SubTemplate;
        PMS_Template _CurrentTemplate;
        /// <summary>
        /// Wraps pms_Template only if the entity reference is already loaded, otherwise it returns
        /// null until assigned; GetAllForTemplate assigns it directly. Once cached, the wrapper is
        /// kept until the setter replaces it.
        /// </summary>
        public PMS_Template CurrentTemplate { get {
            if (_CurrentTemplate == null && _entity.pms_TemplateReference.IsLoaded) _CurrentTemplate = new PMS_Template(_entity.pms_Template);                
            return _CurrentTemplate;
          }
          set { _CurrentTemplate = value; }
        }

        /// <summary>
        /// Same lazy rule for pms_TemplateSub; GetAllForTemplate includes "pms_TemplateSub" in its
        /// query, so the reference is loaded for objects it returns.
        /// </summary>
        public PMS_Template SubTemplate { get {
            if (_SubTemplate == null && _entity.pms_TemplateSubReference.IsLoaded) _SubTemplate = new PMS_Template(_entity.pms_TemplateSub);                
            return _SubTemplate;
          }
          set { _SubTemplate = value; OnPropertyChanged(new PropertyChangedEventArgs("SubTemplate")); }
        }

        PMS_TObject _TObjectOfSubTemplate;
        public PMS_TObject TObjectOfSubTemplate { get { return _TObjectOfSubTemplate; } set { _TObjectOfSubTemplate = value; } }


        
        ObservableCollection<PMS_TJob> _TJobList;
        /// <summary>
        /// Null means not loaded: the list is built once from pms_TJobs only if the entity
        /// collection is loaded, and LoadTJobsList with ifNotLoadedYet true treats any non-null
        /// value as already loaded.
        /// </summary>
        public ObservableCollection<PMS_TJob> TJobList {
            get  {
                if (_TJobList == null && _entity.pms_TJobs.IsLoaded)
                {
                    _TJobList = new ObservableCollection<PMS_TJob>();
                    foreach (EDM.pms_TJob job in _entity.pms_TJobs)
                        _TJobList.Add(new PMS_TJob(job));                
                }
                return _TJobList;
            }
            set { _TJobList = value; OnPropertyChanged(new PropertyChangedEventArgs("TJobList")); }
        }

        ObservableCollection<PMS_TObject_Spare> _TSparesList;
        public ObservableCollection<PMS_TObject_Spare> TSparesList {
            get
            {
                // Same rule as TJobList, built from pms_TObject_Spares only when that entity
                // collection is loaded.
                if (_TSparesList == null && _entity.pms_TObject_Spares.IsLoaded)
                {
                    _TSparesList = new ObservableCollection<PMS_TObject_Spare>();
                    foreach (EDM.pms_TObject_Spare spare in _entity.pms_TObject_Spares)
                        _TSparesList.Add(new PMS_TObject_Spare(spare));
                }
                return _TSparesList;
            }
            set { _TSparesList = value; OnPropertyChanged(new PropertyChangedEventArgs("TSparesList")); }
        }

        ObservableCollection<PMS_TObject> _TObjectChildren;
        /// <summary>
        /// Never filled lazily; only LoadChildren or an assignment (as in CreateCopy) sets it, so
        /// null means not loaded and an empty collection means loaded with no children.
        /// </summary>
        public ObservableCollection<PMS_TObject> TObjectChildren  { get { return _TObjectChildren; } set { _TObjectChildren = value; OnPropertyChanged(new PropertyChangedEventArgs("TObjectChildren")); } }
        int _CountChildren;
       
        ObservableCollection<PMS_IRefFile> _Files;
        /// <summary>
        /// Filled only by LoadFileList or by CreateCopy; the setter raises no PropertyChanged.
        /// </summary>
        public ObservableCollection<PMS_IRefFile> Files  { get { return _Files; } set { _Files = value; } }
       
        EntityCollection<pms_TJob> _Tjobs;

        

        ChangeInfoRecord _ChangeInfo;
        public override ChangeInfoRecord ChangeInfo
        {
            get
            {
                // Wraps C_ChangeInfo only if the reference is loaded; createContextAndEntity
                // includes it, so objects loaded by id get a non-null value here.
                if (_ChangeInfo == null && _entity.C_ChangeInfoReference.IsLoaded)
                    _ChangeInfo = new ChangeInfoRecord(_entity.C_ChangeInfo);
                return _ChangeInfo;
            }
            set { _ChangeInfo = value; OnPropertyChanged(new PropertyChangedEventArgs("ChangeInfo")); }
        }
        
        /// <summary>
        /// Creates a new, unsaved entity; used for new records, for SelfConstructor and as the
        /// first step of the copy constructor.
        /// </summary>
        public PMS_TObject() : base(EntitySetName)
        {
            _entity = new EDM.pms_TObject();
        }
        public PMS_TObject(int id)
           : base(EntitySetName, id) { }

        internal PMS_TObject(EDM.pms_TObject entity)
            : base(EntitySetName, entity) { }

        /// <summary>
        /// Wrappers built this way share listContext with others loaded in the same query, as
        /// GetAllForTemplate and LoadChildren(true, ...) do.
        /// </summary>
        internal PMS_TObject(EDM.pms_TObject entity, MainContext listContext)
            : base(EntitySetName, entity, listContext) { }

        //создает копию объекта
        internal PMS_TObject(PMS_TObject copyFromObj)
            : this()
        {
            // Only these scalar fields are copied; Id, IdParent, IdTemplate, IdChangeInfo and
            // every collection keep the new entity's defaults, which CreateCopy and PasteCopyTo
            // fill in later.
            Name = copyFromObj.Name;
            Producer = copyFromObj.Producer;
            Type = copyFromObj.Type;
            IsSystem = copyFromObj.IsSystem;
            IsCritical = copyFromObj.IsCritical;
            IdSubTemplate = copyFromObj.IdSubTemplate;
            UsePostfix = copyFromObj.UsePostfix;
        }

        protected override void createContextAndEntity(int id)
        {
            _context = MainEntity.CreateCurrentContext();
            // First() throws InvalidOperationException when no row has this id; the Include loads
            // the change-info record so ChangeInfo can wrap it without another query.
            _entity = _context.pms_TObjects.Include(ChangeInfoRecord.EntityName).Where(item => item.Id == id).First();
        }

        public override T SelfConstructor<T>()
        {
            // Returns a blank instance; because of "as T", the result is null when T is not
            // PMS_TObject or one of its base types.
            return new PMS_TObject() as T;
        }

        internal void CreateAndAddObjectsUsedTObjectInTransact(PMS_TObject tObj, PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod,
          ref List<UsedContext> listUsedContext)
        {
            //создаем и добавляем объекты объекта
            List<PMS_Object> objectsUsedTObjV = PMS_Object.GetObjectsUsedThisTObj(tObj, false, false, false, false);
            // For each PMS_Object that uses tObj, creates a matching object under this one;
            // everything is registered in listUsedContext, so nothing is committed until the
            // caller's transaction completes.
            foreach (PMS_Object obj in objectsUsedTObjV)
                PMS_Object.CreateAndAddObjByTObjForParentWithChildrenInTransact(this, obj, setChangeInfoMethod, ref listUsedContext);
        }

        internal static PMS_TObject CreateTObjFromObjAndAddIntoTemplate(int objId, int idTempl, int? parentTObjId, 
            PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoForEntity, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, 
            ref List<UsedContext> listUsedContext)
        {
            // Steps run in a fixed order: build the list item with template and parent, let
            // SubordinateToTempl fill it from the object, set change info, add it, then link the
            // object to it, save the object, and finally copy the object's properties.
            PMS_TObject TObj = new PMS_TObject() { IdTemplate = idTempl };
            TObj.IdParent = parentTObjId;

            //добавляем из объекта
            PMS_Object obj = new PMS_Object(objId);
            // TObj is passed by ref, so the call may replace the instance; everything after this
            // line works on whatever instance it leaves there.
            obj.SubordinateToTempl(ref TObj);

            //корректируем информацию изменений 
            setChangeInfoForEntity(TObj);
            
            //слздаем и добавляем все, что привязано непосред. к списку
            TObj.AddInTransact(ref listUsedContext);

            //корректируем информацию изменений объекта
            obj.IdTObject = TObj.Id;
            // obj.IdTObject is read from TObj.Id only after AddInTransact, so it takes whatever Id
            // the add left on the entity.
            updateChangeInfoForEntity(obj, true);
            obj.SaveInTransact(ref listUsedContext);

            //создаем и добавляем все, что привязано к паременному объекту
            obj.CreateTObjPropertiesBaseOnCurrentObjPropertiesInTransact(ref TObj, updateChangeInfoForEntity, setChangeInfoForEntity, ref listUsedContext);

            return TObj;
        }
        
        //при копировании и перемещении назначаем списку другого шаблона,
        //всем потомкам также назначаем
        internal void AttachToOtherTemplInTransact(PMS_Template Templ, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            // Only IdTemplate and change info change on this object; it is not saved here, and the
            // caller's transaction handles that.
            this.IdTemplate = Templ.Id;
            updateChangeInfoForEntity(this, true);

            MainContext Context = MainEntity.CreateCurrentContext();
            // Children not yet loaded are read into one fresh context shared by the whole level,
            // so a single SaveChanges below saves every child's new IdTemplate.
            if (TObjectChildren == null) LoadChildren(true, Context);

            foreach (PMS_TObject tObj in TObjectChildren)
                tObj.AttachToOtherTemplInTransact(Templ, updateChangeInfoForEntity, ref listUsedContext);

            // With no children the new context is neither saved nor added to listUsedContext;
            // otherwise it is added so the caller accepts its changes and disposes it with the
            // other contexts.
            if (TObjectChildren.Count > 0)
            {
                Context.SaveChanges(System.Data.Objects.SaveOptions.DetectChangesBeforeSave);
                listUsedContext.Add(new UsedContext(Context, true));
            }
        }
        
        //...общие для списков объектов/схем
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            // Depth-first: children are deleted first, then this object's files, spares and jobs,
            // and only then the object itself through the base method, so rows under this one go
            // before it.
            if (!IsLinkOnSubTempl)
            {
                //считываем и удаляем детей
                if (TObjectChildren == null) LoadChildren(false);
                if (TObjectChildren != null)
                    foreach (PMS_TObject child in TObjectChildren)
                    {
                        // LoadChildren(false) disposes the context the children were read in, so
                        // each child is attached to a new context before its own delete.
                        child.AttachEntityToNewContext(null);
                        child.DeleteInTransact(ref listUsedContext);
                    }
                       
                //удаляем файлы,снаряды,работы
                LoadingJobsAndFilesAndSpares(false);
                // Files, TSparesList and TJobList must be non-null here; the call above loads each
                // only if it is still null and keeps lists that are already present.
                PMS_TEntity_File.DeleteFileListInTransact(Files.Cast<PMS_TEntity_File>().ToList(), ref listUsedContext);
                PMS_TEntity_Spare.DeleteSpareListInTransact(TSparesList.Cast<PMS_TEntity_Spare>().ToList(), ref listUsedContext);
                PMS_TJob.DeleteJobListInTransact(TJobList.ToList<PMS_TJob>(), ref listUsedContext);


            }
            
            base.DeleteInTransact(ref listUsedContext);
        }

        internal void FreeObjectsFromTemplInTransact(PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, ref List<UsedContext> listUsedContext)
        {
            //0. Работаем с дочерними работами, снаряжениями и файлами
            if (!IsLinkOnSubTempl)
            {
                LoadingJobsAndFilesAndSpares(false);

                foreach (PMS_TEntity_File file in Files.Cast<PMS_TEntity_File>())
                    file.FreeRefFilesFromTemplInTransact(updateChangeInfoForEntity, ref listUsedContext);
                foreach (PMS_TObject_Spare spare in TSparesList)
                    spare.FreeRefSparesFromTemplInTransact(updateChangeInfoForEntity, ref listUsedContext);
                foreach (PMS_TJob job in TJobList)
                    job.FreeJobsFromTemplInTransact(updateChangeInfoForEntity, ref listUsedContext);
            }

            //1. Работаем с объектами объекта
            List<PMS_Object> objectsUsedTObjV = PMS_Object.GetObjectsUsedThisTObj(this, false, true, true, false);
            // CurrentTemplate is passed as is, so it is null unless the template reference was
            // loaded or assigned beforehand.
            PMS_Object.FreeObjectsFromTemplInTransact(CurrentTemplate, objectsUsedTObjV, updateChangeInfoForEntity, ref listUsedContext);
            
            //2. Работаем с дочерними объектами

            if (TObjectChildren != null)
               foreach (PMS_TObject child in TObjectChildren)
                  child.FreeObjectsFromTemplInTransact(updateChangeInfoForEntity, ref listUsedContext);          
        }
                
        //перед сохраннением/добавлением
        private void AdditionalProcessing()
        {
            //Название обслуживины-коммерческой системы
            if (_entity.EntityState != System.Data.EntityState.Deleted && IsSystem.HasValue && IsSystem.Value)
            {
                // Runs only for an entity not marked Deleted and with IsSystem true. Each field
                // goes through its setter only when non-null; for example, with Producer "A" and
                // Type null, only Producer is cleared and one PropertyChanged is raised.
                if (Producer != null) Producer = null;
                if (Type != null) Type = null;
            }
        }
        
        //задать объекту поле в соответствии с тем, коммерческая ли это система или нет
        internal void CleanObjectFieldsForSystemInTransact(ref List<UsedContext> listUsedContext)
        {
            List<PMS_Object> objects; bool needContent = true;
            
            // Reads the PMS_Object rows that use this object, with needContent true, and hands
            // them to PMS_Object to clear their fields inside the same transaction list.
            objects = PMS_Object.GetObjectsUsedThisTObj(this, false, false, true, needContent);

            PMS_Object.CleanObjectFieldsForSystemInTransact(objects, ref listUsedContext);
        }

        internal override bool SaveInTransact(ref List<UsedContext> listUsedContext)
        {
            // AdditionalProcessing runs first, so Producer and Type are already cleared when the
            // base saves; a system object also cleans its dependent objects before its own row is
            // saved.
            AdditionalProcessing();
            //если все обнулили, то сохраняем
            if (IsSystem.HasValue && IsSystem.Value)
                CleanObjectFieldsForSystemInTransact(ref listUsedContext);       
            
            return base.SaveInTransact(ref listUsedContext);            
        }

        public static ObservableCollection<PMS_TObject> GetAllForTemplate(PMS_Template tempalte)
        {
            // All wrappers share one context that is not disposed here, because the returned items
            // keep using it; each item is given the passed template as CurrentTemplate, so
            // tempalte must not be null.
            ObservableCollection<PMS_TObject> list = new ObservableCollection<PMS_TObject>();
            MainContext Context = MainEntity.CreateCurrentContext();
            PMS_TObject item;
            foreach (EDM.pms_TObject dbObj in Context.pms_TObjects.Include("pms_TemplateSub").Where(item => item.IdTemplate == tempalte.Id))
            {
                item = new PMS_TObject(dbObj, Context);
                item.CurrentTemplate = tempalte;
                list.Add(item);
            }
            return list;
        }

        public static List<PMS_TObject> GetAllSubLinksForTemplate(PMS_Template tempalte, MainContext context = null)
        {
            List<PMS_TObject> list = new List<PMS_TObject>();
            // With a caller's context, the wrappers share it and the caller owns it; without one,
            // a temporary context is created, wrappers are built without it, and it is disposed
            // after the loop has read every row.
            MainContext Context = context != null ? context : MainEntity.CreateCurrentContext();
            PMS_TObject item;
            foreach (EDM.pms_TObject dbObj in Context.pms_TObjects.Where(item => item.IdSubTemplate == tempalte.Id))
            {
                item = context != null ? new PMS_TObject(dbObj, Context) : new PMS_TObject(dbObj);
                item.SubTemplate = tempalte;
                list.Add(item);
            }

            if (context == null)
              Context.Dispose();

            return list;
        }

        public void LoadChildren(bool inCommonContext, MainContext Context = null)
        {
            // Always replaces TObjectChildren with a new collection, even if children were already
            // loaded, and reads only direct children (IdParent equal to this Id), not deeper
            // levels.
            TObjectChildren = new ObservableCollection<PMS_TObject>();
            if (Context == null) Context = MainEntity.CreateCurrentContext();

            ObjectQuery<EDM.pms_TObject> qry = Context.pms_TObjects.Include(ChangeInfoRecord.EntityName);

            foreach (EDM.pms_TObject chEntity in qry.Where(item => item.IdParent == this.Id))
            {
                if (inCommonContext) TObjectChildren.Add(new PMS_TObject(chEntity, Context));
                else TObjectChildren.Add(new PMS_TObject(chEntity));
            }

            // When inCommonContext is false the context is disposed here, even one passed in by
            // the caller; when it is true the context stays open for the wrappers that share it.
            if (!inCommonContext)
               Context.Dispose();
        }
        
        public void LoadFileList(bool ifNotLoadedYet, bool loadWithFileInfo)
        {
            // With ifNotLoadedYet true an existing list is kept; with false the list is always
            // read again. For example, LoadFileList(false, false) replaces a list that was already
            // loaded.
            if (ifNotLoadedYet && Files != null) return;
            Files = PMS_TObject_File.GetAllForTObject(this, loadWithFileInfo);
        }
        
        public void LoadTJobsList(bool ifNotLoadedYet, bool loadWithFileInfo, bool loadWithTJobPeriods, bool loadWithTJobSpares, bool loadWithTJobFiles)
        {
            // The TJobList getter may itself build the list from an already loaded pms_TJobs
            // collection, and that also counts as loaded here.
            if (ifNotLoadedYet && TJobList != null) return;
            TJobList = PMS_TJob.GetAllForTObject(this, loadWithFileInfo, loadWithTJobPeriods, loadWithTJobSpares, loadWithTJobFiles); 
        }
        
        public void LoadTSparesList(bool ifNotLoadedYet, bool loadWithSpareLibFiles)
        {
            if (ifNotLoadedYet && TSparesList != null) return;
            TSparesList = PMS_TObject_Spare.GetAllForTObject(this, loadWithSpareLibFiles); 
        }
        
        /// <summary>
        /// Each list is loaded only if it is missing, and file info is never requested;
        /// loadJobsWithContent controls job periods, spares and files together and has no effect
        /// once TJobList is loaded.
        /// </summary>
        public void LoadingJobsAndFilesAndSpares(bool loadJobsWithContent)
        {
            this.LoadFileList(true, false);
            this.LoadTJobsList(true, false, loadJobsWithContent, loadJobsWithContent, loadJobsWithContent);
            this.LoadTSparesList(true, false);
        }

        public ObservableCollection<DBServices.UsualEntity.Ship> GetShipsUsedCurentTObj(bool showHidden)
        {
          return GetShipsUsedTObj(this.Id, showHidden);
        }
        public static ObservableCollection<DBServices.UsualEntity.Ship> GetShipsUsedTObj(int tObjId, bool showHidden)
        {
          ObservableCollection<DBServices.UsualEntity.Ship> list = new ObservableCollection<DBServices.UsualEntity.Ship>();
          List<int?> listShipId;

          using (MainContext Context = MainEntity.CreateCurrentContext())
          {
            // Collects the distinct, non-null ship ids of objects that use this list item; nulls
            // are filtered in the query, so shipId.Value below cannot throw.
            listShipId = Context.pms_Objects.
              Where(item => item.IdTObject == tObjId && item.IdShip != null).
              Select(item => item.IdShip).
              Distinct().
              ToList();
          
            DBServices.UsualEntity.Ship ship;
            foreach (var shipId in listShipId)
            {
                // Each ship is loaded separately by id; hidden ships are dropped unless showHidden
                // is true.
                ship = new DBServices.UsualEntity.Ship(shipId.Value);
                if (showHidden || !ship.IsHidden) list.Add(ship);
            }
          }
          return list;
        }
        
        public bool IsUsedOnShipTObj()
        {
          // True for any pms_Objects row that references this Id, even one without IdShip, unlike
          // GetShipsUsedTObj, which counts only rows with a ship.
          using (MainContext Context = MainEntity.CreateCurrentContext())
            return Context.pms_Objects.Where(item => item.IdTObject == Id).Any(); 
        }

        //добавить обычным образом
        public void Add()
        {
            AdditionalProcessing(); //вызываем обработку-дополнение

            base.AddComplex();
        }

        //для добавления из списка, при этом добавляются все объекты относ.к шаблону
        public void AddWithObjects(PMS_TObject ownerTObj, PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod)
        {
            AdditionalProcessing(); //вызываем обработку-дополнение

            // If any step throws, Complete is never called, the scope rolls back on dispose, and
            // AcceptAllChanges is skipped, so the contexts keep their pending changes until
            // finally disposes them.
            using (TransactionScope transaction = dbEntity.CreateTransaction())
            {
                List<UsedContext> listUsedContext = new List<UsedContext>();

                try
                {
                    AddInTransact(ref listUsedContext); 
                    CreateAndAddObjectsUsedTObjectInTransact(ownerTObj, setChangeInfoMethod, ref listUsedContext);             

                    transaction.Complete();

                    // Changes tracked in each context are accepted only after the transaction has
                    // been marked complete.
                    foreach (UsedContext item in listUsedContext)
                       item.Context.AcceptAllChanges();                
                }
                finally
                {                   
                    //закрываем временные контексты
                    foreach (UsedContext item in listUsedContext)
                        item.DisposeContextOnRequest();
                }
            }
        }

        //сохранить обычным образом
        public bool Save()
        {
            AdditionalProcessing(); //вызываем обработку-дополнение

            return base.Save();
        }

        //во всем шаблоне, для списка объектов и схем, для объекта, для шаблона
        public void DeleteAndReleaseObjectsFromTempl(PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity)
        {
            // The entity is attached to a new context first; all later steps work through
            // listUsedContext.
            AttachEntityToNewContext(null);

            using (TransactionScope transaction = dbEntity.CreateTransaction())
            {                
                //чтобы все удаления существ. обьектов сработали
                List<UsedContext> listUsedContext = new List<UsedContext>();                

                try
                {
                    //освобождаем объекты и удаляем список
                    FreeObjectsFromTemplInTransact(updateChangeInfoForEntity, ref listUsedContext);
                    // Objects that use this list item are released before it is deleted; the
                    // delete then removes children, files, spares and jobs as well.
                    DeleteInTransact(ref listUsedContext);

                    transaction.Complete();

                    foreach (UsedContext item in listUsedContext)
                        item.Context.AcceptAllChanges();
                }
                finally
                {                    
                    //закрываем временные контексты
                    foreach (UsedContext item in listUsedContext)
                        item.DisposeContextOnRequest();
                }
            }
        }

        //для списка схем и объектов..
        public void DeleteWithObjects(List<PMS_Object> objects, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, PMS_ChangingEntity.CreateRemovingCommandIfRequired<PMS_Object> createRemovingCommand)
        {
            AttachEntityToNewContext(null);

            using (TransactionScope transaction = dbEntity.CreateTransaction())
            {
                //чтобы все удаления существ. обьектов сработали
                List<UsedContext> listUsedContext = new List<UsedContext>();

                try
                {
                    // CurrentTemplate must be non-null here, because its Id is read directly; the
                    // listed objects are handled before this list item is deleted.
                    PMS_Object.DeleteObjListOnlyUsedTempInTransact(CurrentTemplate.Id, objects, updateChangeInfoForEntity, createRemovingCommand, ref listUsedContext);
                    DeleteInTransact(ref listUsedContext);

                    transaction.Complete();

                    foreach (UsedContext item in listUsedContext)
                        item.Context.AcceptAllChanges();
                }
                finally
                {

                    //закрываем временные контексты
                    foreach (UsedContext item in listUsedContext)
                        item.DisposeContextOnRequest();
                }
            }
        }

        //удаление дочерних...для сбора схемы и для сбора схемы-шаблона
        public void DeleteTreeBranch()
        {
            // Children that are already loaded are checked depth-first, before their parent, and
            // then a single Save stores the result; the context is disposed even if Save throws.
            CheckForDeleteTreeBranch();
            try
            {
                this.Save();

            }
            finally
            {
                //контекст создан в методе проверки
                _currentContext.Dispose();
            }
        }
        private void CheckForDeleteTreeBranch()
        {
            if (TObjectChildren != null)
                foreach (PMS_TObject obj in TObjectChildren)
                    obj.CheckForDeleteTreeBranch();

            // Called after all children, so every loaded descendant is processed before this
            // object.
            CheckForDelete(null);
        }
        
        //получить копию
        public PMS_TObject CreateCopy(bool WithJobsAndSpares, bool IsCopyRecursively)
        {
            // Files are loaded only when missing, but jobs and spares are read again, with all
            // their content, whenever WithJobsAndSpares is true.
            if (Files == null) this.LoadFileList(false, false);
            if (WithJobsAndSpares)
            {
                this.LoadTJobsList(false, false, true, true, true);
                this.LoadTSparesList(false, true);
            }

            //возвращаем с копированным предком
            PMS_TObject copyTObj = new PMS_TObject(this);
            // The copy gets fresh collections of copied items and no Id, parent or template;
            // PasteCopyTo sets those later.
            copyTObj.Files = new ObservableCollection<PMS_IRefFile>();
            foreach (PMS_TObject_File file in this.Files)
                copyTObj.Files.Add(file.CreateCopy());

            if (WithJobsAndSpares)
            {
                copyTObj.TJobList = new ObservableCollection<PMS_TJob>();
                foreach (PMS_TJob Job in this.TJobList)
                    copyTObj.TJobList.Add(Job.CreateCopy());
                copyTObj.TSparesList = new ObservableCollection<PMS_TObject_Spare>();
                foreach (PMS_TObject_Spare Spare in this.TSparesList)
                    copyTObj.TSparesList.Add(Spare.CreateCopy());
            }
            else {copyTObj.TJobList = null;  copyTObj.TSparesList = null; }

            // Only children loaded beforehand are copied; otherwise the copy gets an empty
            // collection. For example, with two loaded children and WithJobsAndSpares false, the
            // copy has two child copies, each with null TJobList and TSparesList.
            if (IsCopyRecursively)
            {
              copyTObj.TObjectChildren = new ObservableCollection<PMS_TObject>();
              if (this.TObjectChildren != null)
              {
                foreach (PMS_TObject tObj in TObjectChildren)
                  copyTObj.TObjectChildren.Add(tObj.CreateCopy(WithJobsAndSpares, true));
              }
            }
            else copyTObj.TObjectChildren = null;
           
            return copyTObj; 
        }
        //разместить копию в текущем объекте
        public void PasteCopyTo(PMS_Template ForTemplate, PMS_TObject TObj_CopyTo, bool WithJobsAndSpares, bool IsCopyRecursively)
        {
            //иначе нарушается связь..
            this.IdParent = (TObj_CopyTo != null) ? (int?)TObj_CopyTo.Id : (int?)null;
            // With no target parent the copy becomes a root item of ForTemplate; otherwise it
            // takes the parent's template.
            this.IdTemplate = (TObj_CopyTo != null) ? TObj_CopyTo.IdTemplate : ForTemplate.Id;

           //Добавление объекта в таблице объектов         
           this.Add();

           //Добавление файлов в таблице BaseRef
           foreach (PMS_IRefFile file in this.Files)
               PMS_RefFileManager.PasteCopyTo(file, this);

           // Files must be non-null, TJobList and TSparesList must be non-null when
           // WithJobsAndSpares is true, and TObjectChildren must be non-null when
           // IsCopyRecursively is true; CreateCopy, called with the same flags, produces copies
           // that meet these rules.
           if (WithJobsAndSpares)
           {
              foreach (PMS_TJob Job in this.TJobList)
                  Job.PasteCopyTo(this);
              foreach (PMS_TObject_Spare Spare in this.TSparesList)
                  Spare.PasteCopyTo(this);
           }
          
            // Children are pasted only after Add has stored this object, and each receives it as
            // TObj_CopyTo, so every child takes this object's Id as IdParent.
            if (IsCopyRecursively)
                foreach (PMS_TObject tObj in TObjectChildren)
                    tObj.PasteCopyTo(ForTemplate, this, WithJobsAndSpares, true);
        }

        public override string ToString()
        {
            return this.Name; //для автоматического создания столбцов сетки
        }
       


    }
}
