using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.RequisitionItem
{
    /// <summary>
    /// The jobs of the ship to choose for a requisition, with the chosen job's information
    /// (RequisitionItemAddJobPanelViewModel); the view model reloads that information through
    /// jobInfoAndPlanningPanel.LoadData.
    /// </summary>
    public partial class RequisitionItemAddJobPanel : UserControl
    {
        public RequisitionItemAddJobPanel()
        {
            InitializeComponent();
        }
    }
}
