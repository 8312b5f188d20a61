/*
 * User control code-behind with no logic of its own. Everything it shows is defined in its paired
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.Requisition.Panels
{
    /// <summary>
    /// Interaction logic for RequisitionAdditionViewInfoPanel.xaml
    /// </summary>
    public partial class RequisitionAdditionViewInfoPanel : UserControl
    {
        #region constructors
        public RequisitionAdditionViewInfoPanel()
        {
            // Builds the visual tree from markup.
            InitializeComponent();
        }

        #endregion
    }
}
