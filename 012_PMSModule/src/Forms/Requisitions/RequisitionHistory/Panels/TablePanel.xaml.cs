/*
 * User control code-behind. Construction loads the markup-defined layout, and no data handling
 * happens in this class.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.RequisitionHistory.Panels
{
    /// <summary>
    /// Interaction logic for TablePanel.xaml
    /// </summary>
    public partial class TablePanel : UserControl
    {
        public TablePanel()
        {
            InitializeComponent();
        }
    }
}
