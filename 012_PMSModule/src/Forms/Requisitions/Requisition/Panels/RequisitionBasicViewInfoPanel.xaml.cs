/*
 * User control whose constructor only builds the element tree described by its markup. It holds no
 * fields or handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.Requisition.Panels
{
    /// <summary>
    /// Interaction logic for RequisitionBasicViewInfoPanel.xaml
    /// </summary>
    public partial class RequisitionBasicViewInfoPanel : UserControl
    {
        #region constructors
        public RequisitionBasicViewInfoPanel()
        {
            InitializeComponent();
        }

        #endregion
    }
}
