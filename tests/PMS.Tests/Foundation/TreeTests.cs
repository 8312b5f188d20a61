/*
 * Checks the tree logic in ITree and ITreeNode through minimal subclasses. The nodes supply only
 * an ID, a title and whether they may be selected, and the tree holds its roots. The expand
 * settings count saves instead of writing them. Each test builds a fresh five-node tree from
 * Build, then drives selection, expansion, paths and saved expand state through the base classes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BaseLib.Tree;
using Xunit;

namespace PMS.Tests.Foundation
{
    public class TreeTests
    {
        class Node : ITreeNode
        {
            readonly int _Id; readonly bool _Selectable;
            /// <summary>
            /// Children arrive already built, so the constructor sets each child's ParentNode;
            /// paths and opening of ancestors depend on that link.
            /// </summary>
            public Node(ITree tree, int id, bool selectable = true, params Node[] children)
            {
                Tree = tree; _Id = id; _Selectable = selectable;
                Nodes = new ObservableCollection<ITreeNode>(children);
                foreach (var c in children) c.ParentNode = this;
            }
            public override int ID => _Id;
            public override string Title => "N" + _Id;
            protected override bool AllowSelection() => _Selectable;
            public override ITreeNode CreateChildNode() => null;
        }

        class Tree : ITree
        {
            /// <summary>
            /// Selection starts enabled, and one test turns it off to check that selecting is then
            /// refused.
            /// </summary>
            public Tree() { IsEnableSelection = true; }
            public void SetRoots(params ITreeNode[] roots) => RootNodes = new ObservableCollection<ITreeNode>(roots);
        }

        class Settings : ExpandNodeSettings
        {
            public int Saves;
            /// <summary>
            /// Counts calls and reports success without writing anything, so a test can check that
            /// the tree saves exactly once.
            /// </summary>
            public override bool Save(string subfolder) { Saves++; return true; }
        }

        // 1 { 2 { 3 }, 4 (not selectable) }, 5
        static (Tree tree, Node n1, Node n2, Node n3, Node n4, Node n5) Build()
        {
            // Children are built before their parents because a node receives its children in its
            // constructor.
            var t = new Tree();
            var n3 = new Node(t, 3);
            var n2 = new Node(t, 2, true, n3);
            var n4 = new Node(t, 4, false);
            var n1 = new Node(t, 1, true, n2, n4);
            var n5 = new Node(t, 5);
            t.SetRoots(n1, n5);
            return (t, n1, n2, n3, n4, n5);
        }

        [Fact]
        public void SelectingByIdOpensAncestorsAndMovesTheSelection()
        {
            var (t, n1, n2, n3, n4, n5) = Build();
            n5.Select();
            // Node 3 sits two levels down, so selecting it must deselect node 5 and open nodes 1
            // and 2. TitleWithPath joins the ancestors' titles and its own with backslashes.
            Assert.True(t.SelectNodeByID(3));
            Assert.Same(n3, t.CurrentSelectNode);
            Assert.False(n5.IsSelected);
            Assert.True(n1.IsExpanded && n2.IsExpanded);
            Assert.False(t.SelectNodeByID(99));
            Assert.Equal("N1\\N2\\N3", n3.TitleWithPath);
        }

        [Fact]
        public void NewChildTakesItsPathFromTheParent()
        {
            var n3 = Build().n3;
            // Path holds only the ancestors with a trailing backslash, N1\N2\ for node 3, and
            // TitleWithPath adds the node's own title.
            n3.SetPathByParent();
            Assert.Equal("N1\\N2\\", n3.Path);
            Assert.Equal("N1\\N2\\N3", n3.TitleWithPath);
        }

        [Fact]
        public void RefusedOrDisabledSelectionKeepsTheCurrentNode()
        {
            var (t, n1, n2, n3, n4, n5) = Build();
            n2.Select();
            // Node 4 does not allow selection, so the set is undone and node 2 stays current. With
            // IsEnableSelection off, the same happens to the selectable node 5.
            n4.IsSelected = true;
            Assert.False(n4.IsSelected);
            Assert.Same(n2, t.CurrentSelectNode);
            Assert.True(n2.IsSelected);

            t.IsEnableSelection = false;
            n5.IsSelected = true;
            Assert.False(n5.IsSelected);
            Assert.Same(n2, t.CurrentSelectNode);
        }

        [Fact]
        public void CollapsingAllKeepsTheSelectedNodeVisible()
        {
            var (t, n1, n2, n3, n4, n5) = Build();
            // Expanding all reaches leaves and root 5 as well. Collapsing afterwards leaves open
            // only the ancestors of the selected node 3, not node 3 itself.
            t.Expand(true);
            Assert.True(n1.IsExpanded && n3.IsExpanded && n5.IsExpanded);
            t.SelectNodeByID(3);
            t.Expand(false);
            Assert.True(n1.IsExpanded && n2.IsExpanded);
            Assert.False(n3.IsExpanded || n5.IsExpanded);
        }

        [Fact]
        public void RecursiveSelectionFollowsTheTreeMode()
        {
            var t = new Tree();
            // In the default mode the setter is ignored. Once RecursiveSelectType is Hidden it
            // takes effect, and switching the type back to None turns it off again.
            t.IsRecursiveSelection = true;
            Assert.False(t.IsRecursiveSelection);
            t.RecursiveSelectType = NodeRecursiveSelectType.Hidden;
            t.IsRecursiveSelection = true;
            Assert.True(t.IsRecursiveSelection);
            t.RecursiveSelectType = NodeRecursiveSelectType.None;
            Assert.False(t.IsRecursiveSelection);
        }

        [Fact]
        public void SavedExpandStateHoldsOnlyExpandedChainsAndIsReadLevelByLevel()
        {
            var (t, n1, n2, n3, n4, n5) = Build();
            // Only node 1 is open, as the ancestor of the selected node 2. The saved list
            // therefore holds one entry whose ExpandedNodes is null, since none of its children is
            // open.
            t.SelectNodeByID(2);
            var settings = new Settings();
            t.SaveExpandedNodesToSettings(settings, "ship");

            Assert.Equal(1, settings.Saves);
            Assert.Equal(2, settings.SelectedNodeId);
            Assert.Equal(new[] { 1 }, settings.Nodes.Select(i => i.Id));
            Assert.Null(settings.Nodes[0].ExpandedNodes);

            List<ExpandNodeInfo> children;
            // IsExpand reads the saved top level, where node 1 is found and node 2 is not. The
            // static overload given a null list answers false rather than throwing.
            Assert.True(settings.IsExpand(1, out children));
            Assert.False(settings.IsExpand(2));
            Assert.False(ExpandNodeSettings.IsExpand(null, 1, out children));
        }
    }
}
