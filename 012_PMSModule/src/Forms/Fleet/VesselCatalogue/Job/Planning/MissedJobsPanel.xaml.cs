#region

using System.Windows;
using System.Windows.Controls;
using BaseLib.Services;
using DBServices.PMS;
using Resources.Validators;
using PMSModule.Services;
using UIMessager.Properties;
using UIMessager.Services.Message;
using PMSModule.UIEntities;

#endregion

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    /// <summary>
    ///     Interaction logic for MissedJobsPanel.xaml
    /// </summary>
    public partial class MissedJobsPanel : UserControl
    {
        /// <summary>
        /// Only InitializeComponent runs here, so everything this panel shows is declared in its
        /// XAML.
        /// </summary>
        public MissedJobsPanel()
        {
            InitializeComponent();
        }
    }
}
