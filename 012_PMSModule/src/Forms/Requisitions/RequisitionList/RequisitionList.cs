/*
 * Code-behind for a WPF window. Creating it loads the layout declared in markup, and this class
 * adds no state or event handling.
 */
using System.Windows;
using System.Windows.Controls;
using ViewSolutions;
using BaseLib;
using PMSModule.Forms.Requisitions.Requisition;
using DBServices;
using ViewModelBaseSolutions;
using Shared;

namespace PMSModule.Forms.Requisitions.RequisitionList
{
    /// <summary>
    /// Interaction logic for RequisitionList.xaml
    /// </summary>
    public partial class RequisitionList : Window
    {
        public RequisitionList()
        {
            InitializeComponent();
        }
    }
}
