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
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning;
using System;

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

        #region Loading by the planning window (JobsPlanningForm)

        public delegate void ShowDayForMissedJobHandler(DateTime day, bool dayInPeriod);
        /// <summary>
        /// The day of a missed job was clicked; it is shown by itself, outside the planning period.
        /// </summary>
        public event ShowDayForMissedJobHandler ShowDayForMissedJobClick;

        public static readonly DependencyProperty JobFilterAndSearchConditionVMProperty = DependencyProperty.Register("JobFilterAndSearchConditionVM",
            typeof(JobFilterAndSearchConditionViewModel), typeof(MissedJobsPanel), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// The job type, responsible and partition the missed jobs are filtered by.
        /// </summary>
        public JobFilterAndSearchConditionViewModel JobFilterAndSearchConditionVM
        {
            get { return (JobFilterAndSearchConditionViewModel)GetValue(JobFilterAndSearchConditionVMProperty); }
            set { SetValue(JobFilterAndSearchConditionVMProperty, value); }
        }

        /// <summary>
        /// Lists the missed jobs under the filter; false without a filter. They are read in the
        /// background, which reports its own errors.
        /// </summary>
        public bool Load()
        {
            if (JobFilterAndSearchConditionVM == null)
                return false;
            var model = DataContext as MissedJobsPanelViewModel;
            if (model == null)
                DataContext = model = new MissedJobsPanelViewModel(JobFilterAndSearchConditionVM, JobFilterAndSearchConditionVM,
                    day => { if (ShowDayForMissedJobClick != null) ShowDayForMissedJobClick(day, false); });
            model.Reload();
            return true;
        }

        #endregion
    }
}
