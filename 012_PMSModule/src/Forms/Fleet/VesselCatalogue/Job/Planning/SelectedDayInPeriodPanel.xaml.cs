#region

using System;
using System.Windows.Controls;
using BaseLib.AdditionalTypes;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning;

#endregion

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    /// <summary>
    ///     Interaction logic for SelectedDayInPeriodPanel.xaml
    /// </summary>
    public partial class SelectedDayInPeriodPanel : UserControl
    {
        /// <summary>
        /// No logic lives here; the layout and bindings come from the XAML.
        /// </summary>
        public SelectedDayInPeriodPanel()
        {
            InitializeComponent();
        }

        #region Loading by the planning window (JobsPlanningForm)

        /// <summary>
        /// Set when plans were changed in the panel; the owner reloads its data then and clears it.
        /// </summary>
        public bool PlansChanged { get; set; }

        /// <summary>
        /// Shows the plan of the day under the given filters; with a period, the other days of the
        /// period can be stepped through. The plan is read in the background, which reports its own
        /// errors, so the panel is always ready to be shown.
        /// </summary>
        public bool LoadPlanOnDay(Period period, DateTime day, bool isLoadOnlyActualPlan, EntityItem<PMS_JobType> jobType, EntityItem<Person> responsible, EntityItem<PMS_Partition> partition)
        {
            var previous = DataContext as SelectedDayInPeriodPanelViewModel;
            if (previous != null)
                previous.CancelWorking();
            var filter = new JobFilterAndSearchConditionViewModel().SetFilters(jobType, responsible, partition);
            var model = new SelectedDayInPeriodPanelViewModel(filter, filter, () => PlansChanged = true);
            DataContext = model;
            model.LoadPlanOnDay(period, day, isLoadOnlyActualPlan);
            return true;
        }

        #endregion
    }
}
