/*
 * Code-behind for a window whose content comes entirely from its XAML. The constructor only builds
 * that markup.
 */
using DBServices;
using DBServices.Services;
using PMSModule.Forms.Fleet.VesselCatalogue.Job.ViewModel;
using PMSModule.UIEntities;
using Shared.Forms.ChangeInfo;
using Shared.Services;
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    public partial class AllPlanForJobView : Window
    {
        public AllPlanForJobView()
        {
            InitializeComponent();
        }
    }
}
