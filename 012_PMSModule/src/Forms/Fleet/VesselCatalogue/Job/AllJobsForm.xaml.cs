/*
 * Window code-behind that only loads its XAML-defined layout in the constructor; it keeps no state
 * and handles no events in code.
 */
using System.Windows;
using System.Windows.Controls;
using DBServices;
using DBServices.EDM;
using PMSModule.ViewModels;
using PMSModule.ViewModels.Fleet.VesselCatalogue;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;
using UIMessager.Services.Message;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    /// <summary>
    /// Interaction logic for AllJobsForm.xaml
    /// </summary>
    public partial class AllJobsForm : Window
    {
        #region Construction
        public AllJobsForm()
        {
            InitializeComponent();
        }
        #endregion
    }
}
