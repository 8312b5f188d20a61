/*
 * Base class for search panels that look for text in node titles. GetCountOfFound walks every root
 * node depth first and collects each node that passes AdditionalCondition and whose title contains
 * the text, ignoring case. It stores the list and returns its size. CurrentNode then maps the
 * panel's 1-based Current position onto that list.
 */
using BaseLib.Tree;
using MVVMHelper.Controls.SearchPanel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PMSModule.ViewModels
{
    public abstract class TextSearchByTreeViewModel : TextSearchViewModel
    {
        private List<ITreeNode> FoundedNodes;
        protected abstract ITree GetTree();
        protected ITreeNode CurrentNode
        {
            get
            {
                // Current is 1-based, and 0 means none. With 3 hits and Current 2, the second node
                // in walk order is returned; Current 4 gives null.
                return FoundedNodes == null || BaseSearchVM.Current == 0 || FoundedNodes.Count() < BaseSearchVM.Current ? null :
                                        FoundedNodes[BaseSearchVM.Current - 1];
            }
        }
        public TextSearchByTreeViewModel()
        {
        }

        protected virtual bool AdditionalCondition(ITreeNode node)
        {
            return true;
        }

        protected override int GetCountOfFound(string text)
        {
            // A new list is built on every search, so old hits are replaced even when no tree is
            // available and the count is 0.
            List<ITreeNode> foundedNodes = new List<ITreeNode>();
            var Tree = GetTree();
            if (Tree != null && Tree.RootNodes != null)
            {
                foreach (ITreeNode item in Tree.RootNodes)
                {
                    foundedNodes = GetCountRecursive(text, item, foundedNodes);
                }
            }
            FoundedNodes = foundedNodes;
            return FoundedNodes.Count();
        }
        private List<ITreeNode> GetCountRecursive(string text, ITreeNode node, List<ITreeNode> foundedNodes)
        {
            // A node that fails the condition is not added, but its children are still searched.
            // Parents are listed before their children.
            if (AdditionalCondition(node))
                if (node.Title.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    foundedNodes.Add(node);
            if (node.Nodes != null)
            {
                foreach (ITreeNode item in node.Nodes)
                    foundedNodes = GetCountRecursive(text, item, foundedNodes);
            }
            return foundedNodes;
        }
    }
}
