/*
 * Button strip for a tree. Expand calls ITree.Expand(true) and Shrink calls ITree.Expand(false),
 * each only when a tree is set. The Tree change callback keeps the strip visible only while a
 * non-null tree is assigned. A toggle button raises LoadTemplateTree so the host can rebuild the
 * tree; the two sub-template flags are bindable properties for that toggle.
 */
using BaseLib;
using BaseLib.Tree;
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.TreePanels
{
    public partial class TreeButtonsPanel : UserControl
    {
        #region Constructor
        /// <summary>
        /// Starts collapsed and becomes visible only once a non-null Tree is assigned.
        /// </summary>
        public TreeButtonsPanel() { InitializeComponent(); IsVisiblePanel = false; }
        #endregion

        #region Method
        private void BtnExpand_Click(object sender, RoutedEventArgs e)
        {
            if (Tree != null)
                Tree.Expand(true);
        }

        private void BtnShrink_Click(object sender, RoutedEventArgs e)
        {
            if (Tree != null)
                Tree.Expand(false);
        }

        /// <summary>
        /// True maps to Visible and false to Collapsed, so a hidden strip takes no layout space.
        /// When read, Hidden counts as not visible.
        /// </summary>
        private bool IsVisiblePanel { get { return Visibility == Visibility.Visible; } set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; } }

        /// <summary>
        /// Any non-null tree shows the strip; setting Tree back to null collapses it again.
        /// </summary>
        private static void TreeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((TreeButtonsPanel)obj).IsVisiblePanel = e.NewValue != null;
        }
        #endregion


        #region Tree
        public delegate void LoadTree();
        public event LoadTree LoadTemplateTree;

        public static DependencyProperty TreeProperty = DependencyProperty.Register("Tree", typeof(ITree), typeof(TreeButtonsPanel),
            new FrameworkPropertyMetadata(null, TreeProperty_OnChanged));

        public ITree Tree { get { return (ITree)GetValue(TreeProperty); } set { SetValue(TreeProperty, value); } }
        #endregion

        #region TOwner
        /// <summary>
        /// Defaults to true, while the visibility flag for the matching button defaults to false.
        /// </summary>
        public static DependencyProperty IsLoadTreeWithSubTemplProperty = DependencyProperty.Register("IsLoadTreeWithSubTempl", typeof(bool), typeof(TreeButtonsPanel),
            new FrameworkPropertyMetadata(true));

        public bool IsLoadTreeWithSubTempl { get { return (bool)GetValue(IsLoadTreeWithSubTemplProperty); } set { SetValue(IsLoadTreeWithSubTemplProperty, value); } }

        public static DependencyProperty IsVisibleBtnLoadWithSubTemplProperty = DependencyProperty.Register("IsVisibleBtnLoadWithSubTempl", typeof(bool), typeof(TreeButtonsPanel),
               new FrameworkPropertyMetadata(false));

        public bool IsVisibleBtnLoadWithSubTempl { get { return (bool)GetValue(IsVisibleBtnLoadWithSubTemplProperty); } set { SetValue(IsVisibleBtnLoadWithSubTemplProperty, value); } }

        /// <summary>
        /// The event carries no arguments, so subscribers read the flags from the panel if they
        /// need them. Nothing happens when no one is subscribed.
        /// </summary>
        private void TglBtnLoadWithSubTempl_Click(object sender, RoutedEventArgs e)
        {
            if (LoadTemplateTree != null) LoadTemplateTree();
        }
        #endregion
    }
}
