/*
 * Code-behind for a WPF user control. Constructing it loads the layout declared in markup, and
 * nothing else happens here.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.Requisition.Panels
{
    /// <summary>
    /// Interaction logic for RequisitionBasicEditInfoPanel.xaml
    /// </summary>
    public partial class RequisitionBasicEditInfoPanel : UserControl
    {

        #region constructors
        public RequisitionBasicEditInfoPanel()
        {
            InitializeComponent();
        }
        #endregion
    }
}
