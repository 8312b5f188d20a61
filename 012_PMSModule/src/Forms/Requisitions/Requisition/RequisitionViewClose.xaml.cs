/*
 * Window code-behind that only loads the layout from its markup when constructed and keeps no
 * state.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.Requisition
{
    /// <summary>
    /// Interaction logic for RequisitionViewClose.xaml
    /// </summary>
    public partial class RequisitionViewClose : Window
    {
        public RequisitionViewClose()
        {
            InitializeComponent();
        }
    }
}
