/*
 * Code-behind for a user control. Its constructor loads the markup layout and adds no further
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.Requisition.Panels
{
    /// <summary>
    /// Interaction logic for TableJobItemsPanel.xaml
    /// </summary>
    public partial class TableJobItemsPanel : UserControl
    {
        public TableJobItemsPanel()
        {
            InitializeComponent();
        }
    }
}
