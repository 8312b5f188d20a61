using System.Windows;
using System.Windows.Controls;
using ViewSolutions;
using BaseLib;
using DBServices.File_system;
using PMSModule.Forms.Requisitions.Requisition.ViewModels;
using PMSModule.Forms.Requisitions.RequisitionList.ViewModels;
using PMSModule.Forms.Requisitions.Requisition;
using DBServices;
using DBServices.Fendalio;
using ViewModelBaseSolutions;
using Fendalio.PMS.RequisitionNote;
using PMSModule.Forms.Requisitions.RequisitionHistory.ViewModels;
using DBServices.ManagingFiles;
using Shared;

namespace PMSModule.Forms.Requisitions.RequisitionList
{
    /// <summary>
    /// Interaction logic for RequisitionList.xaml
    /// </summary>
    public partial class RequisitionList : Window
    {
        /// <summary>
        /// Window built wholly from its XAML; this code-behind sets no data context and adds no
        /// behaviour.
        /// </summary>
        public RequisitionList()
        {
            // Named elements exist only after this call returns.
            InitializeComponent();
        }
    }
}
