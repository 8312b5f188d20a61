/*
 * User control whose constructor only creates the elements described in its markup. It keeps no
 * state.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.RequisitionList.Panels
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
