using System.Windows;

namespace PMSModule.Forms.Requisitions.RequisitionItem
{
    /// <summary>
    /// A job line of a requisition edited on the ship: perform-to date, number and note (RequisitionItemJobVesselEditViewModel).
    /// </summary>
    public partial class RequisitionItemJobVesselEdit : Window
    {
        public RequisitionItemJobVesselEdit()
        {
            InitializeComponent();
        }
    }
}
