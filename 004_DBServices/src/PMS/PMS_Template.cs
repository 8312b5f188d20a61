/*
 * Wraps a pms_Template row and handles it: queries, loading its tree, and storing, moving and
 * deleting its contents. GetTObjects gathers this template's TObjects and, recursively, those of
 * its sub-templates, and LoadTemplateTree turns them into TemplateTree. GetShipsUsedCurentTmp,
 * IsUsedCurentTmp and the three Delete methods all read TemplateTree's first root node, so the
 * tree must be loaded before any of them is called. Each write operation runs in one transaction
 * from dbEntity.CreateTransaction. Each context that saved changes is added to contextUsedList;
 * after Complete, AcceptAllChanges runs on each, and in finally each one goes through
 * DisposeContextOnRequest. CreateCopy and PasteCopy work as a pair, passing the copied root
 * TObjects through mainTObjects.
 */
namespace DBServices.PMS
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Linq.Expressions;

    using BaseLib.Tree;

    using DBServices.EDM;
    using DBServices.Services;
    using DBServices.UsualEntity;

    #endregion

    public partial class PMS_Template : MainEntity
    {
        #region Const

        internal static string EntitySetName { get { return "pms_Templates"; } }
        internal static string EntityName { get { return "pms_Template"; } }

        #endregion

        #region Private var

        /// <summary>
        /// Typed view of the base class's _entityObj. If the base holds an object of another type,
        /// the getter throws InvalidCastException.
        /// </summary>
        private pms_Template _entity
        {
            get { return (pms_Template)_entityObj; }
            set { _entityObj = value; }
        }

        #endregion

        #region Public property

        /// <summary>
        /// The setter discards the value, so Id always reflects the wrapped row's Id.
        /// </summary>
        public override int Id
        {
            get { return _entity.Id; }
            set { }
        }

        public string Name
        {
            get { return _entity.Name; }
            set
            {
                _entity.Name = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Name"));
            }
        }

        public int? IdTGroup
        {
            get
            {
                return _entity.IdTGroup;
            }
            set
            {
                _entity.IdTGroup = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("IdTGroup"));
            }
        }
        
        /// <summary>
        /// Set only by CreateCopy on the copy it returns, and read by PasteCopy. On any other
        /// instance it stays null.
        /// </summary>
        List<PMS_TObject> mainTObjects;
        PMS_TemplateTree templateTree;
        
        public PMS_TemplateTree TemplateTree
        {
            get { return templateTree; }
            set { templateTree = value; }
        }

        /// <summary>
        /// True once LoadTemplateTree has run or TemplateTree has been assigned.
        /// </summary>
        public bool IsLoadedTree { get { return TemplateTree != null; } }

        #endregion

        #region Constructor

        public PMS_Template()
            : base(EntitySetName)
        {
            // A fresh, unsaved row. Add or AddComplex stores it.
            _entity = new pms_Template();
        }

        public PMS_Template(int id)
            : base(EntitySetName, id)
        {
        }

        internal PMS_Template(pms_Template entity)
            : base(EntitySetName, entity)
        {
        }

        /// <summary>
        /// Copies only Name into a fresh row. IdTGroup and the tree are not copied.
        /// </summary>
        public PMS_Template(PMS_Template copyFromObj)
            : this()
        {
            this.Name = copyFromObj.Name;
        }
        
        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // First throws InvalidOperationException when no row has this id.
            _entity = (from item in _context.pms_Templates
                       where item.Id == id
                       select item).First();
        }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new PMS_Template();
        }

        #endregion

        #region Get objects

        /// <summary>
        /// Wraps every template row, ordered by name. The query context is disposed when the method
        /// returns.
        /// </summary>
        public static ObservableCollection<PMS_Template> GetAll()
        {
            var retList = new ObservableCollection<PMS_Template>();

            using (var context = CreateCurrentContext())
            {
                var entity = from item in context.pms_Templates
                             orderby item.Name
                             select item;

                foreach (var e in entity)
                    retList.Add(new PMS_Template(e));
            }
            return retList;
        }

        /// <summary>
        /// Lists the templates that may be added into this one. A template is left out when it
        /// already contains a TObject whose IdSubTemplate is this template, and this template
        /// itself is left out too. For example, with Id 3 and template 7 holding a TObject that
        /// links 3, both 7 and 3 are excluded. Only direct includers are checked.
        /// </summary>
        public ObservableCollection<PMS_Template> GetAllForIncludeIntoCurentTmp()
        {
            var retList = new ObservableCollection<PMS_Template>();

            using (var context = CreateCurrentContext())
            {
                var linksOnCurTmp = (from item in context.pms_TObjects
                                     where item.IdSubTemplate == Id
                                     select item.IdTemplate).Distinct().ToList();
                // Added after Distinct, so the current template is always among the excluded ids.
                linksOnCurTmp.Add(Id);

                var entity = from item in context.pms_Templates
                             where !linksOnCurTmp.Contains(item.Id)
                             orderby item.Name
                             select item;

                foreach (var e in entity)
                    retList.Add(new PMS_Template(e));
            }
            return retList;
        }

        public static ObservableCollection<PMS_Template> GetAllCurentTObjCopyTo(List<PMS_Template> excludeTemplList)
        {
            var retList = new ObservableCollection<PMS_Template>();
            // A null list excludes nothing, so every template is returned.
            List<int> excludeIdTemplList = excludeTemplList == null ? new List<int>() : excludeTemplList.Select(i => i.Id).ToList();

            using (var context = CreateCurrentContext())
            {
                var entity = from item in context.pms_Templates
                             where !excludeIdTemplList.Contains(item.Id)
                             orderby item.Name
                             select item;

                foreach (var e in entity)
                    retList.Add(new PMS_Template(e));
            }
            return retList;
        }

        #endregion

        #region LoadTemplateTree

        /// <summary>
        /// Rebuilds TemplateTree from freshly loaded TObjects and replaces any earlier tree. The
        /// empty property name tells binding clients that every property may have changed.
        /// </summary>
        public void LoadTemplateTree(IExpandNodeSettings expandedInfo, bool IncludeSubTemplates = true)
        {
            var tObjects = GetTObjects(null, IncludeSubTemplates);

            TemplateTree = new PMS_TemplateTree(this, tObjects, IncludeSubTemplates, expandedInfo);

            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// AlredyLoadedIdTempl is shared through the whole recursion and stops both cycles and
        /// repeats. A template already in the list returns null. For example, template 1 links
        /// sub-templates 2 (twice) and 3, and 2 links 3. tmpList is [2,3], and loading 2 also loads
        /// 3. When the loop reaches 3, GetTObjects returns null and the step is skipped, so 3's
        /// objects appear only once.
        /// </summary>
        public ObservableCollection<PMS_TObject> GetTObjects(List<int> AlredyLoadedIdTempl, bool IncludeSubTemplates = true)
        {
            if (AlredyLoadedIdTempl == null)
                AlredyLoadedIdTempl = new List<int>();

            if (AlredyLoadedIdTempl.Contains(Id))
                return null;
            
            var tObjChildList = PMS_TObject.GetAllForTemplate(this);
            AlredyLoadedIdTempl.Add(Id);

            if (IncludeSubTemplates)
            {
                // This list is built before the loop, so a sub-template loaded during an earlier
                // iteration can still appear here. The null check below handles that case.
                var tmpList = tObjChildList.Where(i => i.IdSubTemplate != null && !AlredyLoadedIdTempl.Contains(i.IdSubTemplate.Value)).Select(i => i.IdSubTemplate).Distinct().ToList();
                foreach (var tmpId in tmpList)
                {
                    // Only the first TObject that links the sub-template is used to reach it. The
                    // nested call leaves IncludeSubTemplates at its default of true.
                    var tmpChildObjs = tObjChildList.Where(tmp => tmp.IdSubTemplate == tmpId).First().SubTemplate.GetTObjects(AlredyLoadedIdTempl);
                    if (tmpChildObjs == null) continue;
                    // Sub-template objects are added to the collection returned by
                    // GetAllForTemplate, after this template's own objects.
                    foreach (var childObj in tmpChildObjs) tObjChildList.Add(childObj);
                }
            }
            return tObjChildList;
        }
        
        public ObservableCollection<Ship> GetShipsUsedCurentTmp(bool showHidden)
        {
            // Needs a loaded TemplateTree and looks only at the first root node. A missing tree,
            // or a first node that is not a PMS_TemplateNode, causes a NullReferenceException.
            return (TemplateTree.RootNodes[0] as PMS_TemplateNode).TObject.GetShipsUsedCurentTObj(showHidden);
        }

        public bool IsUsedCurentTmp()
        {
            return (TemplateTree.RootNodes[0] as PMS_TemplateNode).TObject.IsUsedOnShipTObj();
        }

        #endregion

        #region Create, save and delete object

        /// <summary>
        /// Moves TObj into a new template named after it. A link TObject takes TObj's old place,
        /// with the same template and parent, and points to the new template as its sub-template.
        /// Objects that referred to TObj are redirected to that link. All of this is written inside
        /// one transaction.
        /// </summary>
        public static PMS_Template CreateFromTObj(PMS_TObject TObj, int? idTGroup,
            PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoForEntity,
            PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, out PMS_TObject TObjLinkOnNewTempl)
        {
            using (var transactionScope = dbEntity.CreateTransaction())
            {
                var contextUsedList = new List<UsedContext>();
                try
                {
                    var newTemplate = new PMS_Template() { Name = TObj.Name, IdTGroup = idTGroup };
                    newTemplate.Add();
                    // Registered right after Add, so this context takes part in AcceptAllChanges
                    // and the final cleanup.
                    contextUsedList.Add(new UsedContext(newTemplate._context));
                    TObjLinkOnNewTempl = new PMS_TObject()
                    {
                        IdTemplate = TObj.IdTemplate,
                        IdSubTemplate = newTemplate.Id,
                        IdParent = TObj.IdParent,
                        UsePostfix = true
                    };
                    // Change info is set before the link is stored.
                    setChangeInfoForEntity(TObjLinkOnNewTempl);
                    TObjLinkOnNewTempl.AddInTransact(ref contextUsedList);

                    TObj.AttachToOtherTemplInTransact(newTemplate, updateChangeInfoForEntity, ref contextUsedList);
                    // With no parent, TObj becomes a top-level TObject of the new template.
                    TObj.IdParent = null;
                    TObj.Save();
                    contextUsedList.Add(new UsedContext(TObj._context));

                    var objLinkOnTObj = PMS_Object.GetObjectsUsedThisTObj(TObj, false, false, true, false);
                    foreach (var obj in objLinkOnTObj)
                    {
                        obj.IdTObjectSubLink = TObjLinkOnNewTempl.Id;
                        updateChangeInfoForEntity(obj, true); 
                    }
                    if (objLinkOnTObj.Count > 0)
                    {
                        // The redirected links are saved through the first object's context, and
                        // that context is then registered like the others. With no objects, this
                        // step is skipped.
                        var objContext = objLinkOnTObj[0]._currentContext;
                        objContext.SaveChanges();
                        contextUsedList.Add(new UsedContext(objContext));
                    }
                    // Reached only if every save succeeded. An exception skips both Complete and
                    // AcceptAllChanges, so the contexts' change tracking is not reset.
                    transactionScope.Complete();

                    foreach (var context in contextUsedList)
                    {
                        context.Context.AcceptAllChanges();
                    }
                    return newTemplate;
                }
                finally
                {
                    // Runs on success or failure, so every context registered so far is passed to
                    // DisposeContextOnRequest.
                    foreach (var context in contextUsedList)
                    {
                        context.DisposeContextOnRequest();
                    }
                }
            }
        }

        /// <summary>
        /// Stores this template, then creates a TObject from object objId as a top-level node in it
        /// (the parent is null). Returns the new TObject's Id.
        /// </summary>
        public int AddTemplateAndCreateMainNodeFromObj(int objId,
            PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoForEntity,
            PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity)
        {
            PMS_TObject newTObj = null;
            using (var transactionScope = dbEntity.CreateTransaction())
            {
                var contextUsedList = new List<UsedContext>();
                try
                {
                    this.Add();
                    contextUsedList.Add(new UsedContext(_context));

                    newTObj = PMS_TObject.CreateTObjFromObjAndAddIntoTemplate(objId, Id, null, setChangeInfoForEntity, updateChangeInfoForEntity, ref contextUsedList);

                    transactionScope.Complete();

                    foreach (var context in contextUsedList)
                    {
                        context.Context.AcceptAllChanges();
                    }
                }
                finally
                {
                    foreach (var context in contextUsedList)
                    {
                        context.DisposeContextOnRequest();
                    }
                }
            }
            // Read after the transaction block. An exception inside it propagates before this line
            // is reached.
            return newTObj.Id;
        }

        /// <summary>
        /// Same as the method above, but adds the new TObject under parentTObjId in an existing
        /// template and does not store a new template.
        /// </summary>
        public static PMS_TObject CreateTObjFromObj(int objId, int idTempl, int parentTObjId,
            PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoForEntity,
            PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity)
        {
            PMS_TObject newTObj = null;
            using (var transactionScope = dbEntity.CreateTransaction())
            {
                var contextUsedList = new List<UsedContext>();
                try
                {
                    newTObj = PMS_TObject.CreateTObjFromObjAndAddIntoTemplate(objId, idTempl, parentTObjId, setChangeInfoForEntity, updateChangeInfoForEntity, ref contextUsedList);

                    transactionScope.Complete();

                    foreach (var context in contextUsedList)
                    {
                        context.Context.AcceptAllChanges();
                    }
                }
                finally
                {
                    foreach (var context in contextUsedList)
                    {
                        context.DisposeContextOnRequest();
                    }
                }
            }
            return newTObj;
        }

        /// <summary>
        /// Frees object objId from tObj's template, then handles the objects that use tObj through
        /// DeleteObjListOnlyUsedTempInTransact. tObj is deleted last, so those objects are
        /// processed while it still exists.
        /// </summary>
        public static void FreeObjectFromTemplAndDeleteTObject(int objId, int tObjId,
            PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, PMS_ChangingEntity.CreateRemovingCommandIfRequired<PMS_Object> createRemovingCommand)
        {
            using (var transactionScope = dbEntity.CreateTransaction())
            {
                var contextUsedList = new List<UsedContext>();
                try
                {
                    var obj = new PMS_Object(objId);
                    var tObj = new PMS_TObject(tObjId);

                    obj.FreeFromTemplInTransact(tObj.IdTemplate, updateChangeInfoForEntity, ref contextUsedList);
                    obj.Save();
                    contextUsedList.Add(new UsedContext(obj._context));

                    // The boolean arguments are passed as they are by the other callers in this
                    // file.
                    var objLinkOnTObj = PMS_Object.GetObjectsUsedThisTObj(tObj, false, false, true, false);
                    PMS_Object.DeleteObjListOnlyUsedTempInTransact(tObj.IdTemplate, objLinkOnTObj, updateChangeInfoForEntity, createRemovingCommand, ref contextUsedList);
                    
                    tObj.DeleteInTransact(ref contextUsedList);

                    transactionScope.Complete();

                    foreach (var context in contextUsedList)
                    {
                        context.Context.AcceptAllChanges();
                    }
                }
                finally
                {
                    foreach (var context in contextUsedList)
                    {
                        context.DisposeContextOnRequest();
                    }
                }
            }
        }

        /// <summary>
        /// Needs a loaded TemplateTree. It deletes the given objects through
        /// DeleteObjListOnlyUsedTempInTransact, then the root TObject, then handles this template's
        /// sub-links, and finally the template row itself. DeleteAndReleaseObjectsFromTempl and
        /// Delete follow the same order but treat objects differently.
        /// </summary>
        public void DeleteWithObjects(List<PMS_Object> objects, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity, PMS_ChangingEntity.CreateRemovingCommandIfRequired<PMS_Object> createRemovingCommand)
        {
            // Moves the template's row to a new context before the transaction starts.
            // CheckForDelete and Save later work on that _context.
            this.AttachEntityToNewContext();
            using (var transactionScope = dbEntity.CreateTransaction())
            {
                var contextUsedList = new List<UsedContext>();
                try
                {
                    PMS_Object.DeleteObjListOnlyUsedTempInTransact(Id, objects, updateChangeInfoForEntity, createRemovingCommand, ref contextUsedList);

                    (TemplateTree.RootNodes[0] as PMS_TemplateNode).TObject.AttachEntityToNewContext();
                    (TemplateTree.RootNodes[0] as PMS_TemplateNode).TObject.DeleteInTransact(ref contextUsedList);

                    // A separate context for the sub-links. It is saved once after the loop and
                    // then registered.
                    var context = CreateCurrentContext();
                    var subLinks = PMS_TObject.GetAllSubLinksForTemplate(this, context);

                    foreach (var subLink in subLinks)
                    {
                        subLink.CheckForDelete_AddRemoveCommand(ref contextUsedList, context);
                    }
                    context.SaveChanges();
                    contextUsedList.Add(new UsedContext(context));

                    // The template's own row comes last, after its TObjects and sub-links have
                    // been handled.
                    CheckForDelete(_context);
                    Save();
                    contextUsedList.Add(new UsedContext(_context));

                    transactionScope.Complete();

                    foreach (var itContext in contextUsedList)
                    {
                        itContext.Context.AcceptAllChanges();
                    }
                }
                finally
                {
                    foreach (var itContext in contextUsedList)
                    {
                        itContext.DisposeContextOnRequest();
                    }
                }
            }
        }

        /// <summary>
        /// Like DeleteWithObjects, but instead of deleting objects it frees them from the template
        /// through the root TObject, before that TObject is deleted.
        /// </summary>
        public void DeleteAndReleaseObjectsFromTempl(PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfoForEntity)
        {
            this.AttachEntityToNewContext();
            using (var transactionScope = dbEntity.CreateTransaction())
            {
                var contextUsedList = new List<UsedContext>();
                try
                {
                    (TemplateTree.RootNodes[0] as PMS_TemplateNode).TObject.AttachEntityToNewContext();
                    (TemplateTree.RootNodes[0] as PMS_TemplateNode).TObject.FreeObjectsFromTemplInTransact(updateChangeInfoForEntity, ref contextUsedList);
                    (TemplateTree.RootNodes[0] as PMS_TemplateNode).TObject.DeleteInTransact(ref contextUsedList);

                    var context = CreateCurrentContext();
                    var subLinks = PMS_TObject.GetAllSubLinksForTemplate(this, context);

                    foreach (var subLink in subLinks)
                    {
                        subLink.CheckForDelete_AddRemoveCommand(ref contextUsedList, context);
                    }
                    context.SaveChanges();
                    contextUsedList.Add(new UsedContext(context));

                    CheckForDelete(_context);
                    Save();
                    contextUsedList.Add(new UsedContext(_context));

                    transactionScope.Complete();

                    foreach (var itContext in contextUsedList)
                    {
                        itContext.Context.AcceptAllChanges();
                    }
                }
                finally
                {
                    foreach (var itContext in contextUsedList)
                    {
                        itContext.DisposeContextOnRequest();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the root TObject, the sub-links and the template row without touching any
        /// objects. Needs a loaded TemplateTree.
        /// </summary>
        public void Delete()
        {
            this.AttachEntityToNewContext();
            using (var transactionScope = dbEntity.CreateTransaction())
            {
                var contextUsedList = new List<UsedContext>();
                try
                {
                    (TemplateTree.RootNodes[0] as PMS_TemplateNode).TObject.AttachEntityToNewContext();
                    (TemplateTree.RootNodes[0] as PMS_TemplateNode).TObject.DeleteInTransact(ref contextUsedList);

                    var context = CreateCurrentContext();
                    var subLinks = PMS_TObject.GetAllSubLinksForTemplate(this, context);

                    foreach (var subLink in subLinks)
                    {
                        subLink.CheckForDelete_AddRemoveCommand(ref contextUsedList, context);
                    }
                    context.SaveChanges();
                    contextUsedList.Add(new UsedContext(context));

                    CheckForDelete(_context);
                    Save();
                    contextUsedList.Add(new UsedContext(_context));

                    transactionScope.Complete();

                    foreach (var itContext in contextUsedList)
                    {
                        itContext.Context.AcceptAllChanges();
                    }
                }
                finally
                {
                    foreach (var itContext in contextUsedList)
                    {
                        itContext.DisposeContextOnRequest();
                    }
                }
            }
        }

        #endregion

        #region Create, paste copy

        /// <summary>
        /// Returns an unsaved template that carries copies of this template's root TObjects in
        /// mainTObjects. It reloads this template's tree, including sub-templates, and so replaces
        /// any earlier TemplateTree. The copy gets only the Name.
        /// </summary>
        public PMS_Template CreateCopy()
        {
            var retTemplate = new PMS_Template(this);

            LoadTemplateTree(null);
            retTemplate.mainTObjects = new List<PMS_TObject>();
            foreach (var tObj in TemplateTree.RootNodes)
            {
                retTemplate.mainTObjects.Add((tObj as PMS_TemplateNode).TObject.CreateCopy(true, true));
            }
            return retTemplate;
        }

        /// <summary>
        /// Call this only on the result of CreateCopy. Anywhere else mainTObjects is null and the
        /// foreach throws. It renames the template ("Main" becomes "Main Copy"), stores it with
        /// AddComplex, and pastes each copied root TObject as a top-level node.
        /// </summary>
        public void PasteCopy()
        {
            Name = string.Format("{0} {1}", Name, "Copy");
            AddComplex();
            foreach (var tObj in mainTObjects)
            {
                tObj.PasteCopyTo(this, null, true, true);
            }
        }

        #endregion

        #region Base

        public override string ToString()
        {
            // May return null when no name has been set.
            return Name;
        }

        #endregion
    }
}
