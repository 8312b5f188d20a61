using System.Windows;

namespace PMSModule.Forms.Requisitions.RequisitionItem
{
    /// <summary>
    /// Choice of the ship's jobs to add to a job requisition (RequisitionItemJobAddViewModel).
    /// </summary>
    public partial class RequisitionItemJobVesselAdd : Window
    {
        public RequisitionItemJobVesselAdd()
        {
            InitializeComponent();
        }
    }
}
