/*
 * Abstract tree node with expansion, selection and path state. Selection is coordinated through
 * the owning ITree: setting IsSelected to true clears the tree's current node and makes this one
 * current, and selection modes are read from the tree. Paths built from ancestors' titles are
 * cached, as is the flattened descendant list. Identity in selection and comparisons is by ID, not
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using BaseLib.Services;
 
namespace BaseLib.Tree
{
    public abstract class ITreeNode : NotifyPropertyChanged
    {
        #region Поля

        private bool _IsExpanded;
        private bool _IsSelected;
        private bool _IsFictitiousNode;
        /// <summary>
        /// Filled on the first read of Path; only SetPathByParent overwrites it, so later moves
        /// keep the old value.
        /// </summary>
        private string _Path;
        /// <summary>
        /// Filled on first use and never reset, so later changes to Nodes do not reach it.
        /// </summary>
        private List<ITreeNode> _AllSubNodes;

        public abstract int ID { get; }
        public abstract string Title { get; }
        protected abstract bool AllowSelection();

        #endregion Поля


        #region Свойства

        public static string PathSeparator { get { return "\\"; } }
        protected List<ITreeNode> AllSubNodes
        {
            get 
            {
                if (_AllSubNodes == null) _AllSubNodes = GetAllSubNodes();
                return _AllSubNodes;
            }
        }

        public string Path { get { return _Path ?? (_Path = GetPath()); } }
        /// <summary>
        /// Null for a fictitious node; otherwise Path then Title: Path "R\A\" with Title "N" gives
        /// "R\A\N".
        /// </summary>
        public string TitleWithPath  { get { return IsFictitiousNode?null:String.Format("{0}{2}",Path,PathSeparator, Title); } }
        public ITree Tree { get; protected set; }

        public ObservableCollection<ITreeNode> Nodes { get; set; }
        public ITreeNode ParentNode { get; set; }
        public ITreeNode PreviousNode
        {
             get 
            {
                if (ParentNode != null)
                {
                    // Previous sibling, or the parent when this is the first child; roots have
                    // none.
                    int index = ParentNode.Nodes.IndexOf(this) - 1;
                    return index >= 0 ? ParentNode.Nodes[index] : ParentNode;
                };
                return null;
            }
        }
        public bool IsFictitiousNode 
        {
            get { return _IsFictitiousNode; }
            protected set
            {
                _IsFictitiousNode = value;
                OnPropertyChanged(new PropertyChangedEventArgs("IsFictitiousNode"));
            }
        }
        public bool IsTreeRoot { get { return ParentNode == null; } }
        public bool IsNonTreeRoot { get { return !IsTreeRoot; } }

        public bool IsExpanded
        {
            get { return _IsExpanded; }
            set
            {
                _IsExpanded = value;
                OnPropertyChanged(new PropertyChangedEventArgs("IsExpanded"));
            }
        }
        public bool IsRecursiveSelection
        {
            // Stored on the tree, so all nodes of one tree share one value.
            get { return Tree.IsRecursiveSelection ; }
            set
            {
                Tree.IsRecursiveSelection = value;
                OnPropertyChanged(new PropertyChangedEventArgs("IsRecursiveSelection"));
            }
        }
        public bool IsNormalSelectType 
        {
            get { return Tree.SelectType == NodeSelectType.Normal; }
        }

        public NodeSelectType SelectType
        {
            get { return Tree.SelectType; }
        }
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                // Changes are ignored while the tree disables selection.
                if (!Tree.IsEnableSelection) return;
                // A node that forbids selection is forced back to false with an event so bound
                // views revert, and the tree's current node regains its flag if it was cleared.
                if (value && AllowSelection() == false)
                {
                    _IsSelected = false;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsSelected"));
                    if (Tree.CurrentSelectNode != null && !Tree.CurrentSelectNode.IsSelected && !(Tree.CurrentSelectNode.ID == ID))
                        Tree.CurrentSelectNode.IsSelected = true;
                    return;
                }

                // CurrentSelectNode is set before this node's flag, so its handlers still see
                // IsSelected false here.
                if (value && (Tree.CurrentSelectNode == null || !(Tree.CurrentSelectNode.ID == ID)))
                {
                    if (Tree.CurrentSelectNode != null && Tree.CurrentSelectNode.IsSelected)
                        Tree.CurrentSelectNode.IsSelected = false;
                    Tree.CurrentSelectNode = this;
                }
                // Setting false only clears this flag; the tree's CurrentSelectNode keeps pointing
                // here.
                _IsSelected = value;
                OnPropertyChanged(new PropertyChangedEventArgs("IsSelected"));
            }

        }

        public bool IsLastNode
        {
            get
            {
                // Compared by ID with the last sibling, or with the last root for a root node.
                if (ParentNode != null)
                    return ParentNode.Nodes.Last().ID == ID;
                else
                    return Tree.RootNodes.Last().ID == ID;
            }
        }

        public bool IsPseudoRootNode { get; set; }
        #endregion Свойства

        #region Методы
        public abstract ITreeNode CreateChildNode();

        public string GetPath()
        {
             // Recurses up to a root or a fictitious parent, each ancestor adding its title and a
             // separator: for R > A > N this gives "R\A\", or "A\" if R is fictitious. Recomputed
             // on every call, unlike Path.
             if (ParentNode!=null && !ParentNode.IsFictitiousNode)
                return String.Format("{0}{1}{2}",ParentNode.GetPath(),ParentNode.Title,PathSeparator);
            else
                return String.Empty;
        }

        public void SetPathByParent()
        {
             // Requires a parent. Overwrites the cached Path. Example: parent TitleWithPath "A\B"
             // gives "A\B\".
             _Path = String.Format("{0}{1}", ParentNode.TitleWithPath, PathSeparator);
        }

        public void Select()
        {
            if (!IsSelected)
            {
                if (Tree !=null && Tree.CurrentSelectNode != null)
                    Tree.CurrentSelectNode.IsSelected = false;

                this.IsSelected = true;
            }
        }
        public ITreeNode SearchNodeByID(int id)
        {
            // Depth-first, checking this node before its children in order.
            if (ID == id)
                return this;
            else
            {
                if (Nodes != null)
                {
                    foreach (var node in Nodes)
                    {
                        var finedNode = node.SearchNodeByID(id);
                        if (finedNode != null)
                            return finedNode;
                    }
                }
            }
            return null;
        }
        public void Expand(bool expand,bool Recursively = true)
        {
            IsExpanded = expand;
            // Expanding also opens every ancestor; collapsing leaves ancestors as they are.
            if (expand && ParentNode != null)  
                ParentNode.ExpandRecursivelyUp();
            if (Recursively)
            {
                // Requires Nodes to be non-null here and in every descendant.
                foreach (var subNode in Nodes)
                    subNode.ExpandRecursivelyDown(expand); 
            }
        }

        internal void ExpandRecursivelyUp()
        {
            IsExpanded = true;
            if (ParentNode != null)
                ParentNode.ExpandRecursivelyUp();
        }
        internal void ExpandRecursivelyDown(bool expand)
        {
            // Children are set before the node itself.
            foreach (var subNode in Nodes)
                subNode.ExpandRecursivelyDown(expand); 
                
            this.IsExpanded = expand;  
        }

        private List<ITreeNode> GetAllSubNodes()
        {
            // Direct children first, then each child's descendants, duplicates by ID removed
            // keeping the first: children A, B with A having C give [A, B, C].
            var res = Nodes != null ? Nodes.ToList() : new List<ITreeNode>();
            if (Nodes != null && Nodes.Count > 0)
            {
                foreach (var node in Nodes)
                    res = res.Concat(node.AllSubNodes).Distinct(new ITreeNodeComparer()).ToList();
            }
            return res;
        }
        #endregion  Методы
    }

    public class ITreeNodeComparer : IEqualityComparer<ITreeNode>
    {
        public bool Equals(ITreeNode x, ITreeNode y)
        { 
            // Both nodes must be non-null.
            return x.ID == y.ID; 
        }

        public int GetHashCode(ITreeNode obj)
        { 
            return obj.ID.GetHashCode();
        }
    }   

}
