using System.Windows;

namespace PMSModule.Forms.Requisitions.RequisitionItem
{
    /// <summary>
    /// A spare line of a requisition, added or edited on the ship (RequisitionItemModifyByShipViewModel).
    /// </summary>
    public partial class RequisitionItemVesselEdit : Window
    {
        public RequisitionItemVesselEdit()
        {
            InitializeComponent();
        }
    }
}
