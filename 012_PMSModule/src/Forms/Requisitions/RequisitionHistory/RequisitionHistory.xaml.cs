/*
 * Code-behind for a WPF window that only builds its markup-declared content in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Requisitions.RequisitionHistory
{
    /// <summary>
    /// Interaction logic for RequisitionHistory.xaml
    /// </summary>
    public partial class RequisitionHistory : Window
    {
        public RequisitionHistory()
        {
            InitializeComponent();
        }
    }
}
