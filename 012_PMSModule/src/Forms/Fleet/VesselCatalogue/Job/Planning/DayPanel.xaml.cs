using PMSModule.UIEntities;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning;
using System;
using System.Windows;
using System.Windows.Controls;
namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    public partial class DayPanel : UserControl
    {
        /// <summary>
        /// The code-behind only loads its XAML and adds no logic.
        /// </summary>
        public DayPanel()
        {
            InitializeComponent();
        }

        #region Loading by the planning window (JobsPlanningForm)

        public delegate bool OnPlanItemChangedHandler();
        /// <summary>
        /// A plan item of the day was executed, edited, deleted or reserved for.
        /// </summary>
        public event OnPlanItemChangedHandler PlanItemChanged;

        public static readonly DependencyProperty IsLoadOnlyActualPlanProperty = DependencyProperty.Register("IsLoadOnlyActualPlan",
            typeof(bool), typeof(DayPanel), new FrameworkPropertyMetadata(false, IsLoadOnlyActualPlan_OnChanged));
        public bool IsLoadOnlyActualPlan
        {
            get { return (bool)GetValue(IsLoadOnlyActualPlanProperty); }
            set { SetValue(IsLoadOnlyActualPlanProperty, value); }
        }

        public static readonly DependencyProperty JobFilterAndSearchConditionVMProperty = DependencyProperty.Register("JobFilterAndSearchConditionVM",
            typeof(JobFilterAndSearchConditionViewModel), typeof(DayPanel), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The job type, responsible and partition the plan is filtered by.
        /// </summary>
        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM
        {
            get { return (JobFilterAndSearchConditionViewModel)GetValue(JobFilterAndSearchConditionVMProperty); }
            set { SetValue(JobFilterAndSearchConditionVMProperty, value); }
        }

        private DateTime? _loadedDay;

        /// <summary>
        /// Shows the plan of the day under the filter; false without a filter. The plan is read in
        /// the background, which reports its own errors.
        /// </summary>
        public bool LoadByPeriod(DateTime day)
        {
            if (JobFilterAndSearchConditionVM == null)
                return false;
            var model = DataContext as DayPanelViewModel;
            if (model == null)
                DataContext = model = new DayPanelViewModel(JobFilterAndSearchConditionVM, JobFilterAndSearchConditionVM,
                    () => { if (PlanItemChanged != null) PlanItemChanged(); });
            _loadedDay = day;
            model.Reload(day, IsLoadOnlyActualPlan);
            return true;
        }

        /// <summary>
        /// A loaded day is read again when the actual-plan choice changes.
        /// </summary>
        private static void IsLoadOnlyActualPlan_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            DayPanel panel = (DayPanel)obj;
            if (panel._loadedDay.HasValue)
                panel.LoadByPeriod(panel._loadedDay.Value);
        }

        #endregion
    }
}
