using System.Windows;

namespace PMSModule.Forms.Requisitions.RequisitionItem
{
    /// <summary>
    /// Closing of a job line on the ship: the job is executed with the closed number and date (RequisitionItemCloseByShipJobViewModel).
    /// </summary>
    public partial class RequisitionItemJobVesselClose : Window
    {
        public RequisitionItemJobVesselClose()
        {
            InitializeComponent();
        }
    }
}
