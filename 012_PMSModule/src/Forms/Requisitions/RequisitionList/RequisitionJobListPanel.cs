/*
 * Code-behind for a user control. The constructor loads the layout from markup, and the class
 * defines no fields or handlers.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.RequisitionList
{
    /// <summary>
    /// Interaction logic for RequisitionJobListPanel.xaml
    /// </summary>
    public partial class RequisitionJobListPanel : UserControl
    {
        #region constructor
        public RequisitionJobListPanel()
        {
            InitializeComponent();
        }

       

        #endregion
    }
}
