using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BaseLib.Tree;
using DBServices.Services;

namespace DBServices.PMS
{
    /// <summary>
    /// Дерево каталогов материалов: каталоги с их разделами и подразделами (разделы загружаются
    /// каталогом, LoadSections), sorted by name.
    /// </summary>
    public class PMS_CatalogueTree : ITree
    {
        /// <summary>Режим работы с деревом: просмотр каталога или выбор раздела для переноса</summary>
        public enum ModeAction { None, catalogue, Move }

        public ModeAction TreeMode { get; set; }

        public PMS_CatalogueTree(IEnumerable<PMS_MaterialCatalogue> catalogues)
        {
            RootNodes = new ObservableCollection<ITreeNode>();
            foreach (PMS_MaterialCatalogue catalogue in catalogues.OrderBy(item => item.Name, new MultipleNumberComparer()))
            {
                if (catalogue.Sections == null) catalogue.LoadSections();
                var node = new PMS_CatalogueNode(this, catalogue, null);
                node.Nodes = childNodes(node, catalogue, catalogue.Sections);
                RootNodes.Add(node);
            }
        }

        ObservableCollection<ITreeNode> childNodes(PMS_CatalogueNode parent, PMS_MaterialCatalogue catalogue, IEnumerable<PMS_MaterialCatalogueSection> sections)
        {
            var nodes = new ObservableCollection<ITreeNode>();
            if (sections == null) return nodes;
            foreach (PMS_MaterialCatalogueSection section in sections.OrderBy(item => item.Name, new MultipleNumberComparer()))
            {
                var node = new PMS_CatalogueNode(this, catalogue, section) { ParentNode = parent };
                node.SetPathByParent();
                node.Nodes = childNodes(node, catalogue, section.SectionChildren);
                nodes.Add(node);
            }
            return nodes;
        }
    }

    /// <summary>
    /// Узел дерева каталогов: каталог (без раздела) или раздел каталога. Sections have negative
    /// IDs, so catalogue and section nodes do not collide.
    /// </summary>
    public class PMS_CatalogueNode : ITreeNode
    {
        public PMS_MaterialCatalogue Catalogue { get; private set; }
        public PMS_MaterialCatalogueSection Section { get; private set; }

        public bool IsCatalogue { get { return Section == null; } }

        public override int ID { get { return IsCatalogue ? Catalogue.Id : -Section.Id; } }
        public override string Title { get { return IsCatalogue ? Catalogue.Name : Section.Name; } }

        public PMS_CatalogueNode(PMS_CatalogueTree tree, PMS_MaterialCatalogue catalogue, PMS_MaterialCatalogueSection section)
        {
            Tree = tree;
            Catalogue = catalogue;
            Section = section;
            Nodes = new ObservableCollection<ITreeNode>();
        }

        /// <summary>Any node may be chosen; a catalogue node stands for the catalogue's top level</summary>
        protected override bool AllowSelection()
        {
            return true;
        }

        /// <summary>Новый подраздел (not stored) of this catalogue or section</summary>
        public override ITreeNode CreateChildNode()
        {
            var section = new PMS_MaterialCatalogueSection { IdMaterialCatalogue = Catalogue.Id, IdParent = IsCatalogue ? null : (int?)Section.Id };
            var node = new PMS_CatalogueNode((PMS_CatalogueTree)Tree, Catalogue, section) { ParentNode = this };
            node.SetPathByParent();
            return node;
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
