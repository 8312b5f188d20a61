using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace MVVMHelper.Controls
{
    /// <summary>
    /// A tree of BaseLib.Tree nodes: shows each node's Title with its Nodes below, keeps the
    /// nodes' IsExpanded and IsSelected in step with the view, and scrolls to the node that gets
    /// selected.
    /// </summary>
    public class NavigateTreeView : TreeView
    {
        public NavigateTreeView()
        {
            var title = new FrameworkElementFactory(typeof(TextBlock));
            title.SetBinding(TextBlock.TextProperty, new Binding("Title"));
            ItemTemplate = new HierarchicalDataTemplate { ItemsSource = new Binding("Nodes"), VisualTree = title };

            var style = new Style(typeof(TreeViewItem));
            style.Setters.Add(new Setter(TreeViewItem.IsExpandedProperty, new Binding("IsExpanded") { Mode = BindingMode.TwoWay }));
            style.Setters.Add(new Setter(TreeViewItem.IsSelectedProperty, new Binding("IsSelected") { Mode = BindingMode.TwoWay }));
            style.Setters.Add(new EventSetter(TreeViewItem.SelectedEvent, new RoutedEventHandler(Item_Selected)));
            ItemContainerStyle = style;
        }

        private static void Item_Selected(object sender, RoutedEventArgs e)
        {
            var item = sender as TreeViewItem;
            if (item != null && ReferenceEquals(e.OriginalSource, item))
                item.BringIntoView();
        }
    }
}
