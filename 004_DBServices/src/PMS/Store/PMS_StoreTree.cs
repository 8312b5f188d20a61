/*
 * Turns a flat list of store sections into nodes for a tree view. PMS_StoreTree creates one
 * fictitious root node titled with the store's name and attaches the sections under it by
 * IdParent, recursing level by level. PMS_StoreNode wraps either a section or that root, and can
 * create a new, unsaved subsection in the same store.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BaseLib.Tree;
using DBServices.Services;

namespace DBServices.PMS
{
    /// <summary>
    /// Дерево разделов склада (судна или компании): a root node named after the store holds the
    /// top sections, each section its subsections, sorted by name.
    /// </summary>
    public class PMS_StoreTree : ITree
    {
        /// <summary>Режим работы с деревом</summary>
        public enum ModeAction { None, Select }

        public int? IdShip { get; private set; }

        public ModeAction TreeMode { get; set; }

        public PMS_StoreTree(int? idShip, string storeName, IEnumerable<PMS_StoreSection> sections)
        {
            IdShip = idShip;
            RootNodes = new ObservableCollection<ITreeNode>();
            var root = new PMS_StoreNode(this, storeName);
            // Sections with a null IdParent become the top level under the root node.
            root.Nodes = childNodes(root, null, sections.ToList());
            RootNodes.Add(root);
        }

        ObservableCollection<ITreeNode> childNodes(PMS_StoreNode parent, int? idParent, List<PMS_StoreSection> sections)
        {
            var nodes = new ObservableCollection<ITreeNode>();
            // Each level scans the whole list again; a section whose IdParent matches no section
            // in the list never gets a node.
            foreach (PMS_StoreSection section in sections.Where(item => item.IdParent == idParent).OrderBy(item => item.Name, new MultipleNumberComparer()))
            {
                var node = new PMS_StoreNode(this, section) { ParentNode = parent };
                node.SetPathByParent();
                // The node's ParentNode and path are set before its own children are built.
                node.Nodes = childNodes(node, section.Id, sections);
                nodes.Add(node);
            }
            return nodes;
        }
    }

    /// <summary>Узел дерева склада: раздел склада, or the root of the store (without a section)</summary>
    public class PMS_StoreNode : ITreeNode
    {
        readonly string _RootTitle;

        public PMS_StoreSection Section { get; private set; }

        /// <summary>
        /// The root node has no section and reports ID 0.
        /// </summary>
        public override int ID { get { return Section != null ? Section.Id : 0; } }
        public override string Title { get { return Section != null ? Section.Name : _RootTitle; } }

        public PMS_StoreNode(PMS_StoreTree tree, PMS_StoreSection section)
        {
            Tree = tree;
            Section = section;
            Nodes = new ObservableCollection<ITreeNode>();
        }

        public PMS_StoreNode(PMS_StoreTree tree, string rootTitle)
        {
            Tree = tree;
            _RootTitle = rootTitle;
            IsFictitiousNode = true;
            Nodes = new ObservableCollection<ITreeNode>();
        }

        protected override bool AllowSelection()
        {
            return true;
        }

        /// <summary>Новый подраздел (not stored) in this section of the same store</summary>
        public override ITreeNode CreateChildNode()
        {
            // Under the root, IdParent stays null and the new section is a top-level one; IdShip
            // comes from the tree, so the section belongs to the tree's store.
            var section = new PMS_StoreSection { IdParent = Section != null ? (int?)Section.Id : null, IdShip = ((PMS_StoreTree)Tree).IdShip };
            var node = new PMS_StoreNode((PMS_StoreTree)Tree, section) { ParentNode = this };
            node.SetPathByParent();
            return node;
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
