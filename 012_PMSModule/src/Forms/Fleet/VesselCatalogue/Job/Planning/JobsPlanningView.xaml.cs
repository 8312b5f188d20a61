/*
 * Code-behind for a planning window built entirely from its XAML.
 */
using Shared.Services;
using System.Windows;
namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    public partial class JobsPlanningView : Window
    {
        public JobsPlanningView()
        {
            InitializeComponent();
        }
    }
}
