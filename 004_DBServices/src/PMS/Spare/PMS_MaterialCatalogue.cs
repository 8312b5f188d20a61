/*
 * Holds material catalogues and their trees of sections, which are read level by level from the
 * section table. A catalogue's Sections stay null until LoadSections fills them through
 * LoadChildren, which sets each section's parent and catalogue. CatalogueTree builds on those
 * sections. A section can also load its own subtree, be found by its 1C reference, and be deleted
 * with its whole subtree in one transaction, children before parents. The loaders open a context
 * in a using block, so the wrappers they return have no context.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Каталог материалов (снабжения): дерево разделов, в которые включаются запасные части
    /// библиотеки.
    /// </summary>
    public class PMS_MaterialCatalogue : PMS_ChangingEntity<pms_MaterialCatalogue>
    {
        internal static string EntitySetName { get { return "pms_MaterialCatalogues"; } }
        internal static string EntityName { get { return "pms_MaterialCatalogue"; } }

        /// <summary>
        /// Null means not yet loaded, which is distinct from an empty collection of sections.
        /// </summary>
        private ObservableCollection<PMS_MaterialCatalogueSection> _Sections;

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public string Description
        {
            get { return _entity.Description; }
            set { _entity.Description = value; RaisePropertyChanged(() => Description); }
        }

        /// <summary>Разделы верхнего уровня (с подразделами); null until LoadSections</summary>
        public ObservableCollection<PMS_MaterialCatalogueSection> Sections
        {
            get { return _Sections; }
            set { _Sections = value; RaisePropertyChanged(() => Sections); }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.MaterialCatalogue; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.OneWay, false); }
        }

        public PMS_MaterialCatalogue() : base(EntitySetName) { }
        public PMS_MaterialCatalogue(int id) : base(EntitySetName, id) { }
        internal PMS_MaterialCatalogue(pms_MaterialCatalogue entity) : base(EntitySetName, entity) { }
        internal PMS_MaterialCatalogue(pms_MaterialCatalogue entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no catalogue has this id.
            _entity = _context.pms_MaterialCatalogues.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_MaterialCatalogue() as T;
        }

        private PMS_CatalogueTree _CatalogueTree;
        /// <summary>Дерево этого каталога и его разделов (built, with the sections, on first use)</summary>
        public PMS_CatalogueTree CatalogueTree
        {
            // The tree is built once from this catalogue alone, and building it loads the sections
            // if they are null. Later changes to Sections do not rebuild it.
            get { return _CatalogueTree ?? (_CatalogueTree = new PMS_CatalogueTree(new[] { this })); }
        }

        /// <summary>Загружает разделы каталога деревом</summary>
        public void LoadSections()
        {
            using (MainContext context = CreateCurrentContext())
            {
                // The top level is requested with no parent. One context serves every level and is
                // disposed once the whole tree has been read.
                Sections = PMS_MaterialCatalogueSection.LoadChildren(context, Id, null, this);
            }
        }

        public static ObservableCollection<PMS_MaterialCatalogue> GetAll()
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Sorted by name in the database. Each row is wrapped without a context.
                return new ObservableCollection<PMS_MaterialCatalogue>(context.pms_MaterialCatalogues.Include(ChangeInfoRecord.EntityName).OrderBy(item => item.Name)
                    .ToList().Select(item => new PMS_MaterialCatalogue(item)));
            }
        }

        /// <summary>
        /// Id of the catalogue with this name; the catalogue is created when there is none.
        /// </summary>
        public static int CreateMaterialCatalogueWhithName(string name)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Looks up the exact name, and the first match wins if there are duplicates. The
                // projection to int? makes no match give null rather than 0.
                int? id = context.pms_MaterialCatalogues.Where(item => item.Name == name).Select(item => (int?)item.Id).FirstOrDefault();
                if (id.HasValue) return id.Value;
            }
            // The catalogue is created only after the lookup context is disposed. Its Id is read
            // after AddComplex.
            PMS_MaterialCatalogue catalogue = new PMS_MaterialCatalogue() { Name = name };
            catalogue.AddComplex();
            return catalogue.Id;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Раздел каталога материалов (дерево разделов одного каталога)
    /// </summary>
    public class PMS_MaterialCatalogueSection : PMS_ChangingEntity<pms_MaterialCatalogueSection>
    {
        internal static string EntitySetName { get { return "pms_MaterialCatalogueSections"; } }
        internal static string EntityName { get { return "pms_MaterialCatalogueSection"; } }

        /// <summary>
        /// Null until loaded by LoadChildren or LoadSubSection.
        /// </summary>
        private ObservableCollection<PMS_MaterialCatalogueSection> _SectionChildren;
        private PMS_MaterialCatalogue _Catalogue;

        public int IdMaterialCatalogue
        {
            get { return _entity.IdMaterialCatalogue; }
            set { _entity.IdMaterialCatalogue = value; RaisePropertyChanged(() => IdMaterialCatalogue); }
        }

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

        /// <summary>Ссылка раздела в обмене с 1С</summary>
        public string Ref1C
        {
            get { return _entity.Ref1C; }
            set { _entity.Ref1C = value; RaisePropertyChanged(() => Ref1C); }
        }

        public ObservableCollection<PMS_MaterialCatalogueSection> SectionChildren
        {
            get { return _SectionChildren; }
            set { _SectionChildren = value; RaisePropertyChanged(() => SectionChildren); }
        }

        /// <summary>
        /// Set only by the loaders. It is not derived from IdParent.
        /// </summary>
        public PMS_MaterialCatalogueSection SectionParent { get; set; }

        /// <summary>Каталог раздела; loaded on first read when not given</summary>
        public PMS_MaterialCatalogue Catalogue
        {
            get
            {
                // With a catalogue key, the catalogue comes from the loaded navigation entity or
                // else from a short-lived context. A section with IdMaterialCatalogue 0 gives
                // null.
                if (_Catalogue == null && IdMaterialCatalogue != 0)
                {
                    if (_entity.pms_MaterialCatalogueReference.IsLoaded && _entity.pms_MaterialCatalogue != null)
                        _Catalogue = new PMS_MaterialCatalogue(_entity.pms_MaterialCatalogue);
                    else
                        using (MainContext context = CreateCurrentContext())
                        {
                            int id = IdMaterialCatalogue;
                            // Single throws when the catalogue row does not exist.
                            _Catalogue = new PMS_MaterialCatalogue(context.pms_MaterialCatalogues.Single(item => item.Id == id));
                        }
                }
                return _Catalogue;
            }
            set { _Catalogue = value; RaisePropertyChanged(() => Catalogue); }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.MaterialCatalogueSection; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.OneWay, false); }
        }

        public PMS_MaterialCatalogueSection() : base(EntitySetName) { }
        public PMS_MaterialCatalogueSection(int id) : base(EntitySetName, id) { }
        internal PMS_MaterialCatalogueSection(pms_MaterialCatalogueSection entity) : base(EntitySetName, entity) { }
        internal PMS_MaterialCatalogueSection(pms_MaterialCatalogueSection entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.pms_MaterialCatalogueSections.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_MaterialCatalogueSection() as T;
        }

        internal static ObservableCollection<PMS_MaterialCatalogueSection> LoadChildren(MainContext context, int idCatalogue, PMS_MaterialCatalogueSection parent, PMS_MaterialCatalogue catalogue)
        {
            var children = new ObservableCollection<PMS_MaterialCatalogueSection>();
            // The top level and deeper levels use separate queries: the top matches rows with no
            // parent, and the others match the parent's Id.
            int? idParent = parent != null ? parent.Id : (int?)null;
            IQueryable<pms_MaterialCatalogueSection> query = context.pms_MaterialCatalogueSections.Include(ChangeInfoRecord.EntityName)
                .Where(item => item.IdMaterialCatalogue == idCatalogue);
            query = idParent.HasValue ? query.Where(item => item.IdParent == idParent.Value) : query.Where(item => item.IdParent == null);
            // Sorted by name in the database. Each child loads its own children before it is
            // added, so one query runs per section. For example, 2 top sections with one child
            // each take 5 queries: 1 for the top, 2 for their children, and 2 for the leaves.
            foreach (pms_MaterialCatalogueSection item in query.OrderBy(i => i.Name).ToList())
            {
                // The private field is set directly, so every section in the tree shares the given
                // catalogue without a notification.
                var child = new PMS_MaterialCatalogueSection(item) { SectionParent = parent, _Catalogue = catalogue };
                child.SectionChildren = LoadChildren(context, idCatalogue, child, catalogue);
                children.Add(child);
            }
            return children;
        }

        /// <summary>Загружает подразделы (со всеми их подразделами)</summary>
        public void LoadSubSection()
        {
            using (MainContext context = CreateCurrentContext())
            {
                var children = new ObservableCollection<PMS_MaterialCatalogueSection>();
                int id = Id;
                foreach (pms_MaterialCatalogueSection item in context.pms_MaterialCatalogueSections.Include(ChangeInfoRecord.EntityName)
                    .Where(i => i.IdParent == id).OrderBy(i => i.Name).ToList())
                {
                    // Children are found by parent Id only. No catalogue is passed, so each of
                    // these sections reads its catalogue by key on first use.
                    var child = new PMS_MaterialCatalogueSection(item) { SectionParent = this };
                    child.SectionChildren = LoadChildren(context, child.IdMaterialCatalogue, child, null);
                    children.Add(child);
                }
                SectionChildren = children;
            }
        }

        /// <summary>Есть ли запасные части в разделе</summary>
        public bool HasSpares()
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = Id;
                // Counts library spares in this section only, not in its subsections.
                return context.pms_SpareLibs.Any(item => item.IdMCatalogSection == id);
            }
        }

        /// <summary>Раздел с этой ссылкой 1С; null, если такого нет</summary>
        public static PMS_MaterialCatalogueSection GetMaterialCatalogueSectionByRef1C(string ref1C)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Takes the first match when several sections share the reference.
                pms_MaterialCatalogueSection entity = context.pms_MaterialCatalogueSections.Include(ChangeInfoRecord.EntityName)
                    .FirstOrDefault(item => item.Ref1C == ref1C);
                return entity != null ? new PMS_MaterialCatalogueSection(entity) : null;
            }
        }

        /// <summary>
        /// Deletes the section with its subsections (children first); each ship that got a section
        /// gets its remove command.
        /// </summary>
        public void DeleteAndCreateRemoveCommandsForAllShips()
        {
            // Subsections are loaded first when missing, so that the recursion covers the whole
            // subtree.
            if (SectionChildren == null) LoadSubSection();
            ExecuteInTransaction(list => DeleteWithChildrenInTransact(this, ref list));
        }

        static void DeleteWithChildrenInTransact(PMS_MaterialCatalogueSection section, ref List<UsedContext> listUsedContext)
        {
            // Depth-first: children are handled before their parent. For each section, the remove
            // commands are added before it is deleted, all in one context list.
            if (section.SectionChildren != null)
                foreach (PMS_MaterialCatalogueSection child in section.SectionChildren)
                    DeleteWithChildrenInTransact(child, ref listUsedContext);
            RemoveCommandManager.AddRemovingCommandForEachShipThatRequiredInTransact(section, ref listUsedContext);
            section.DeleteWithImitatorInTransact(ref listUsedContext);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
