using System.Windows;

namespace PMSModule.Forms.Requisitions.RequisitionItem
{
    /// <summary>
    /// A spare that is not in the library: its name and unit (ItemOtherModifyViewModel).
    /// </summary>
    public partial class RequisitionItemVesselOther : Window
    {
        public RequisitionItemVesselOther()
        {
            InitializeComponent();
        }
    }
}
