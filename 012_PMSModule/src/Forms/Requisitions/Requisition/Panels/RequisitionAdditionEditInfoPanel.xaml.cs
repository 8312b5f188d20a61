/*
 * Code-behind for a reusable WPF user control that adds no behaviour beyond its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.Requisition.Panels
{
    /// <summary>
    /// Interaction logic for RequisitionAdditionEditInfoPanel.xaml
    /// </summary>
    public partial class RequisitionAdditionEditInfoPanel : UserControl
    {

        #region constructors
        public RequisitionAdditionEditInfoPanel()
        {
            // This must run first, so the named elements exist before any code uses them.
            InitializeComponent();
        }
        #endregion
    }
}
