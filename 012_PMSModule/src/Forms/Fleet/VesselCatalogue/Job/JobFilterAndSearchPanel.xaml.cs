/*
 * User-control code-behind that only loads its XAML layout. The property, dependency, event and
 * helper regions are empty, so the class adds no members beyond the constructor, and any filtering
 * or search behaviour lives in the markup and its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using BaseLib.Services;
using DBServices;
using DBServices.EDM;
using PMSModule.ViewModels;
using PMSModule.ViewModels.Fleet.VesselCatalogue;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;
using Resources;
using Shared.Services;
using UIMessager.Services.Message;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    /// <summary>
    /// Interaction logic for JobFilterAndSearchPanel.xaml
    /// </summary>
    public partial class JobFilterAndSearchPanel : UserControl
    {
        #region Properties

        #endregion

        #region Dependency

        #endregion

        #region Custom Events

        #endregion

        #region Construction
        public JobFilterAndSearchPanel()
        {
            InitializeComponent();
        }

        #region Support Methods

        #endregion
        #endregion
    }
}
