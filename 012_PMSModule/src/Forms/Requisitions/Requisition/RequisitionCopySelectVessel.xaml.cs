/*
 * Code-behind for a WPF window that, once constructed, shows only what its markup declares. No
 * logic lives here.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.Requisition
{
    /// <summary>
    /// Interaction logic for RequisitionCopySelectVessel.xaml
    /// </summary>
    public partial class RequisitionCopySelectVessel : Window
    {
        public RequisitionCopySelectVessel()
        {
            InitializeComponent();

        }
    }
}
