/*
 * Wraps pms_StoreSection rows, which form a tree through IdParent inside a ship's store or the
 * company's store (IdShip null). The tree can be loaded downward from a section, recursively with
 * one query per section, or upward through LoadFullPathSections. FullPath is built only from the
 * parents loaded in one of these ways. GetAll returns one store's sections as a flat list, which
 * PMS_StoreTree turns into nodes. HasStoreItems and deletion both cover the whole subtree, not
 * just the section itself.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Раздел склада (дерево разделов) склада судна или склада компании (IdShip = null).
    /// </summary>
    public class PMS_StoreSection : PMS_ChangingEntity<pms_StoreSection>, PMS_IIsOwnedByShip
    {
        internal static string EntitySetName { get { return "pms_StoreSections"; } }
        internal static string EntityName { get { return "pms_StoreSection"; } }

        /// <summary>
        /// Null means the subsections were never loaded, while an empty collection means the
        /// section has none.
        /// </summary>
        private ObservableCollection<PMS_StoreSection> _SectionChildren;
        private PMS_StoreSection _SectionParent;

        public int? IdParent
        {
            get { return _entity.IdParent; }
            set { _entity.IdParent = value; RaisePropertyChanged(() => IdParent); }
        }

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

        /// <summary>Подразделы; null until LoadSubSection or a caller fills them</summary>
        public ObservableCollection<PMS_StoreSection> SectionChildren
        {
            get { return _SectionChildren; }
            set { _SectionChildren = value; RaisePropertyChanged(() => SectionChildren); }
        }

        /// <summary>Родительский раздел; filled by LoadFullPathSections or a tree</summary>
        public PMS_StoreSection SectionParent
        {
            get { return _SectionParent; }
            set { _SectionParent = value; RaisePropertyChanged(() => SectionParent); }
        }

        /// <summary>Путь от корня: "Склад\Комната\Полка" (по загруженным родителям)</summary>
        public string FullPath
        {
            // The recursion stops at the first section without a loaded SectionParent, so a
            // section loaded alone gives just its name, even when it has parents in the database.
            get { return SectionParent != null ? SectionParent.FullPath + "\\" + Name : Name; }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.StoreSection; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship, ChangingEntitySpecificity.ExportImportType.OneWay, true); }
        }

        public PMS_StoreSection() : base(EntitySetName) { }
        public PMS_StoreSection(int id) : base(EntitySetName, id) { }
        internal PMS_StoreSection(pms_StoreSection entity) : base(EntitySetName, entity) { }
        internal PMS_StoreSection(pms_StoreSection entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.pms_StoreSections.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_StoreSection() as T;
        }

        /// <summary>Загружает подразделы (вместе с их подразделами)</summary>
        public void LoadSubSection()
        {
            using (MainContext context = CreateCurrentContext())
            {
                // One context serves the whole recursive load and is disposed when it ends.
                SectionChildren = LoadChildren(context, Id, this);
            }
        }

        static ObservableCollection<PMS_StoreSection> LoadChildren(MainContext context, int idParent, PMS_StoreSection parent)
        {
            var children = new ObservableCollection<PMS_StoreSection>();
            // ToList reads each level fully before the recursive calls run their own queries on
            // the same context.
            foreach (pms_StoreSection item in context.pms_StoreSections.Include(ChangeInfoRecord.EntityName)
                .Where(i => i.IdParent == idParent).OrderBy(i => i.Name).ToList())
            {
                // Each child points back to its parent, so FullPath works for any section of the
                // loaded subtree.
                var child = new PMS_StoreSection(item) { SectionParent = parent };
                child.SectionChildren = LoadChildren(context, child.Id, child);
                children.Add(child);
            }
            return children;
        }

        static List<PMS_StoreSection> GetAll(int? idShip)
        {
            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<pms_StoreSection> query = context.pms_StoreSections.Include(ChangeInfoRecord.EntityName);
                // A null idShip selects only company sections; the list is flat and ordered by
                // name regardless of depth.
                query = idShip.HasValue ? query.Where(item => item.IdShip == idShip.Value) : query.Where(item => item.IdShip == null);
                return query.OrderBy(item => item.Name).ToList().Select(item => new PMS_StoreSection(item)).ToList();
            }
        }

        /// <summary>Все разделы склада судна (плоским списком)</summary>
        public static List<PMS_StoreSection> GetAllForShipStore(int? idShip)
        {
            return GetAll(idShip);
        }

        /// <summary>Все разделы склада компании (плоским списком)</summary>
        public static List<PMS_StoreSection> GetAllForCompanyStore()
        {
            return GetAll(null);
        }

        /// <summary>
        /// Fills SectionParent of the section and of each of its parents, up to the root.
        /// </summary>
        public static void LoadFullPathSections(PMS_StoreSection section)
        {
            if (section == null) return;
            using (MainContext context = CreateCurrentContext())
            {
                PMS_StoreSection current = section;
                // Example: for C under B under A, two queries give C.SectionParent = B and
                // B.SectionParent = A, and the loop ends at A, whose IdParent is null. A parent
                // already set is reused without a query, and a missing parent row ends the walk
                // there.
                while (current.IdParent.HasValue)
                {
                    if (current.SectionParent == null)
                    {
                        int idParent = current.IdParent.Value;
                        pms_StoreSection parent = context.pms_StoreSections.FirstOrDefault(item => item.Id == idParent);
                        if (parent == null) break;
                        // Parents built here are loaded without their change-info record.
                        current.SectionParent = new PMS_StoreSection(parent);
                    }
                    current = current.SectionParent;
                }
            }
        }

        /// <summary>Есть ли позиции склада в разделе или его подразделах</summary>
        public bool HasStoreItems()
        {
            using (MainContext context = CreateCurrentContext())
            {
                List<int> ids = new List<int>();
                // CollectIds puts the section's own id first and then every descendant's, one
                // query per section.
                CollectIds(context, Id, ids);
                // ids.Contains becomes an IN list in the database query, so one query checks the
                // whole subtree.
                return context.pms_StoreItems.Any(item => item.IdStoreSection.HasValue && ids.Contains(item.IdStoreSection.Value));
            }
        }

        static void CollectIds(MainContext context, int id, List<int> ids)
        {
            ids.Add(id);
            foreach (int child in context.pms_StoreSections.Where(item => item.IdParent == id).Select(item => item.Id).ToList())
                CollectIds(context, child, ids);
        }

        /// <summary>
        /// Deletes the section with its subsections (children first), each with the remove command
        /// the company needs.
        /// </summary>
        public void DeleteAndCreateRemoveCommandForCompany()
        {
            // Subsections already loaded are used as they are; otherwise the subtree is loaded
            // first, since only loaded subsections are deleted.
            if (SectionChildren == null) LoadSubSection();
            ExecuteInTransaction(list => DeleteWithChildrenInTransact(this, ref list));
        }

        static void DeleteWithChildrenInTransact(PMS_StoreSection section, ref List<UsedContext> listUsedContext)
        {
            // Subsections are removed before their parent, and all calls share the list of used
            // contexts given by ExecuteInTransaction.
            if (section.SectionChildren != null)
                foreach (PMS_StoreSection child in section.SectionChildren)
                    DeleteWithChildrenInTransact(child, ref listUsedContext);
            // Each section is deleted through its own imitator with IdShip copied, the same way
            // PMS_StoreLocation deletes a place.
            PMS_StoreSection imitator = section.CreateSelfImitator() as PMS_StoreSection;
            imitator.IdShip = section.IdShip;
            imitator.AttachEntityToNewContext();
            imitator.DeleteAndCreateRemoveCommandInTransact(ref listUsedContext);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
