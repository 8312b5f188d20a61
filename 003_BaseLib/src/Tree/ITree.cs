/*
 * Abstract tree model: owns the root nodes, the single current selection and the selection modes
 * that nodes read. Selecting goes through a node's IsSelected setter, which updates
 * CurrentSelectNode here; expansion and ID lookups walk every root depth-first. Expanded state can
 * be captured into an IExpandNodeSettings as nested ids.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using BaseLib.Services;
 
namespace BaseLib.Tree
{
    public abstract class ITree : NotifyPropertyChanged
    {
        #region Свойства

        private ITreeNode _CurrentSelectNode;
        public ObservableCollection<ITreeNode> RootNodes { get; protected set; }
        public ITreeNode CurrentSelectNode
        {
            get { return _CurrentSelectNode; }
            // Raises the change event and the callback on every set, even when the node is
            // unchanged.
            set
            {
                  _CurrentSelectNode = value;
                  OnPropertyChanged(new PropertyChangedEventArgs("CurrentSelectNode"));
                if (OnCurrentSelectNodeChanged != null)
		             OnCurrentSelectNodeChanged();
            }
        }
        public bool IsEnableSelection { get; set; }
        public NodeSelectType SelectType { get; set; }
        public NodeRecursiveSelectType RecursiveSelectType { get; set; }

        private bool _IsRecursiveSelection;
        public bool IsRecursiveSelection
        {
            // With type None the flag reads false whatever is stored; with Normal, the
            // constructor's default, the setter ignores new values.
            get { return RecursiveSelectType == NodeRecursiveSelectType.None ? false : _IsRecursiveSelection; }
            set
            {
                if (RecursiveSelectType == NodeRecursiveSelectType.Normal) return;
                _IsRecursiveSelection = value;
                OnPropertyChanged(new PropertyChangedEventArgs("IsRecursiveSelection"));
            }
        }


        public Action OnCurrentSelectNodeChanged { get; set; }
        #endregion Свойства

        protected ITree()
        {
            SelectType = NodeSelectType.Normal;
            RecursiveSelectType = NodeRecursiveSelectType.Normal;
        }

        /// <summary>
        /// After a collapse, the previously current node is selected (if it lost its flag) and its
        /// ancestors reopened so it stays visible. Recursive expansion walks every node's Nodes,
        /// which must be non-null.
        /// </summary>
        public void Expand(bool expand)
        {
            var currentNode = CurrentSelectNode;
             foreach (var rootNode in RootNodes)
                 rootNode.Expand(expand);

             if (!expand && currentNode != null)
             {
                 currentNode.Select();
                 if (CurrentSelectNode.ParentNode!=null)
                     CurrentSelectNode.ParentNode.ExpandRecursivelyUp();
             }
        }

        public void ExpandNodeByID(int ID, bool expand,bool Recursively)
        {
            foreach (var rootNode in RootNodes)
            {
                // Stops at the first root that contains the ID.
                var finedNode = rootNode.SearchNodeByID(ID);
                if (finedNode != null)
                {
                    finedNode.Expand(expand, Recursively);
                    break;
                }
            }
        }
        public void UnSelect()
        {
            if (CurrentSelectNode == null)
                return;
            // The node's IsSelected setter never clears CurrentSelectNode, so it is reset here
            // explicitly.
            CurrentSelectNode.IsSelected = false;
            CurrentSelectNode = null;
        }
        public ITreeNode GetNodeByID(int ID)
        {
            // Roots are searched in order, each depth-first, so with duplicate IDs the first match
            // wins.
            foreach (var rootNode in RootNodes)
            {
                var finedNode = rootNode.SearchNodeByID(ID);
                if (finedNode != null)
                    return finedNode;
            }
            return null;
        }
        
        public bool SelectNodeByID(int ID)
        {
            var finedNode = GetNodeByID(ID);
            if (finedNode == null)
                return false;
            else
            {
                // Ancestors are opened first so the selected node is visible.
                if (finedNode.ParentNode != null)
                    finedNode.ParentNode.ExpandRecursivelyUp();

                finedNode.Select();
                return true;
            }

        }

        public void SaveExpandedNodesToSettings(IExpandNodeSettings settings, string subFolderName)
        {
            if (RootNodes != null)
            {
                // Replaces the previous list. Only expanded roots are recorded, and below them
                // only expanded children, so a collapsed node hides its expanded descendants from
                // the saved state.
                settings.Nodes = new List<ExpandNodeInfo>();
                foreach (var i in RootNodes.Where(i => i.IsExpanded))
                    settings.Nodes.Add(FormExpandNodeInfo(i));
                // Without a current selection the old SelectedNodeId stays as it was.
                if (CurrentSelectNode != null)
                    settings.SelectedNodeId = CurrentSelectNode.ID;
            }
            settings.Save(subFolderName);
        }

        private ExpandNodeInfo FormExpandNodeInfo(ITreeNode node)
        {
            var res = new ExpandNodeInfo() {Id = node.ID};
            if (node.Nodes != null && node.Nodes.Count > 0)
            {
                var expandedNodes = node.Nodes.Where(i => i.IsExpanded);
                // ExpandedNodes stays null when no child is expanded; A expanded with expanded
                // child B gives {A, [{B}]}.
                if (expandedNodes.Count() > 0)
                {
                    res.ExpandedNodes = new List<ExpandNodeInfo>();
                    foreach (var t in expandedNodes)
                        res.ExpandedNodes.Add(FormExpandNodeInfo(t));
                }
            }
            return res;
        }
    }
}
