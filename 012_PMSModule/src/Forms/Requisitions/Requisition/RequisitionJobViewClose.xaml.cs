/*
 * Code-behind for a WPF window whose constructor builds its markup-declared controls. The class
 * holds no other logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.Requisition
{
    /// <summary>
    /// Interaction logic for RequisitionJobViewClose.xaml
    /// </summary>
    public partial class RequisitionJobViewClose : Window
    {
        public RequisitionJobViewClose()
        {
            InitializeComponent();
        }
    }
}
