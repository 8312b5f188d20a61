using System.Windows;

namespace PMSModule.Forms.Requisitions.RequisitionItem
{
    /// <summary>
    /// Closing of a spare line on the ship: the received number and date, posted to the store or not (RequisitionItemCloseByShipViewModel).
    /// </summary>
    public partial class RequisitionItemVesselClose : Window
    {
        public RequisitionItemVesselClose()
        {
            InitializeComponent();
        }
    }
}
