/*
 * Code-behind for a user control whose content comes entirely from its XAML; the class declares no
 * state, properties or handlers of its own.
 */
using System.Drawing.Printing;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DBServices;
using DBServices.EDM;
using PMSModule.Forms.Fleet.VesselCatalogue.Object;
using PMSModule.ViewModels;
using PMSModule.ViewModels.Fleet.VesselCatalogue;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;
using Resources;
using Shared.Services;
using UIMessager.Services.Message;
using static PMSModule.PMSModuleManager;
using PMSModule.UIEntities;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    /// <summary>
    /// Interaction logic for AllJobListPanel.xaml
    /// </summary>
    public partial class AllJobListPanel : UserControl
    {

        #region Construction
        public AllJobListPanel()
        {
            // Builds the visual tree from the markup; no DataContext is assigned in code, so any
            // data the layout shows reaches it through bindings.
            InitializeComponent();
        }

        #region Support Methods

        #endregion

        #endregion
    }
}
