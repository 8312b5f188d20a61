/*
 * Partial user control whose generated half supplies the markup layout. This half only calls
 * InitializeComponent when constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.RequisitionHistory
{
    /// <summary>
    /// Interaction logic for RequisitionHistoryListPanel.xaml
    /// </summary>
    public partial class RequisitionHistoryListPanel : UserControl
    {
        #region constructor
        public RequisitionHistoryListPanel()
        {
            InitializeComponent();
        }

       

        #endregion
    }
}
