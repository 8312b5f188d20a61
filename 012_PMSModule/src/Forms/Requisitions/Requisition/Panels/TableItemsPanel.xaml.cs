/*
 * WPF user control code-behind that only loads its markup-defined layout when it is created.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.Requisition.Panels
{
    /// <summary>
    /// Interaction logic for TableItemsPanel.xaml
    /// </summary>
    public partial class TableItemsPanel : UserControl
    {
        public TableItemsPanel()
        {
            InitializeComponent();
        }
    }
}
