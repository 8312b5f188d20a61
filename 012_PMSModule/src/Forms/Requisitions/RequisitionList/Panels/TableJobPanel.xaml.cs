/*
 * Code-behind for a WPF user control with no behaviour beyond loading its markup layout when it is
 * created.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.RequisitionList.Panels
{
    /// <summary>
    /// Interaction logic for TableJobPanel.xaml
    /// </summary>
    public partial class TableJobPanel : UserControl
    {
        public TableJobPanel()
        {
            InitializeComponent();
        }
    }
}
