/*
 * Window code-behind whose only behaviour is loading its XAML layout. The properties, dependency,
 * custom-event and support-method regions are empty, so the class declares no members beyond its
 * constructor, and anything the form does is declared in its markup.
 */
using System.Windows;
using System.Windows.Controls;
using DBServices.PMS;
using DBServices.EDM;
using static PMSModule.PMSModuleManager;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;
using System.Windows.Markup;
using PMSModule.ViewModels.Fleet.VesselCatalogue;
using PMSModule.Forms.Fleet.VesselCatalogue;
using PMSModule.Forms.Fleet.VesselCatalogue.Object;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    /// <summary>
    /// Interaction logic for JobCopyForm.xaml
    /// </summary>
    public partial class JobCopyForm : Window
    {
        #region Properties

        #endregion

        #region Dependency

        #endregion

        #region Custom Events

        #endregion

        #region Construction
        public JobCopyForm()
        {
            InitializeComponent();
        }

        #region Support Methods

        #endregion
        #endregion
    }
}
