/*
 * A dialog that shows the spares reserved for a job plan, using reservedSparesForJobPanel in
 * plan-reserve mode. The constructor stores the job and plan in dependency properties, which makes
 * them available to bindings in the XAML. It then loads the panel, and the result is recorded in
 * IsLoadedSuccessful. The job is stored but not passed to the panel: only the plan reaches
 * LoadForPlanReserve.
 */
using System.Windows;
using System.Windows.Controls;

using PMSModule.UIEntities;
using BaseLib;

namespace PMSModule.Forms.Store.Reserve
{
    /// <summary>
    /// Interaction logic for ReservedSparesForJobForm.xaml
    /// </summary>
    public partial class ReservedSparesForJobForm : Window
    {
        #region Properties
        /// <summary>
        /// обязательно перегружать перед показом
        /// </summary>
        public bool IsLoadedSuccessful { get; private set; }

        #region Job
        public UI_Job Job
        {
            get { return (UI_Job)GetValue(JobProperty); }
            set { SetValue(JobProperty, value); }
        }
        public static DependencyProperty JobProperty = DependencyProperty.Register("Job", typeof(UI_Job), typeof(ReservedSparesForJobForm), new FrameworkPropertyMetadata(null));
        #endregion
        #region CurrentJobPlan
        public UI_JobPlan CurrentJobPlan
        {
            get { return (UI_JobPlan)GetValue(CurrentJobPlanProperty); }
            set { SetValue(CurrentJobPlanProperty, value); }
        }

        public static DependencyProperty CurrentJobPlanProperty = DependencyProperty.Register("CurrentJobPlan", typeof(UI_JobPlan), typeof(ReservedSparesForJobForm), new FrameworkPropertyMetadata(null));
        #endregion
        #endregion

        /// <summary>
        /// Job and CurrentJobPlan must be set before Load runs, because Load reads CurrentJobPlan.
        /// </summary>
        public ReservedSparesForJobForm(UI_JobPlan plan, UI_Job job)
        {
            InitializeComponent();

            Job = job;
            CurrentJobPlan = plan;
            
            // The assignment inside the condition both records the load result and tests it. The
            // early return leaves nothing after it to skip.
            if (!(IsLoadedSuccessful = Load()))
            {
                return;
            }

        }

        /// <summary>
        /// Returns true only when the panel ends up with a non-null reserve list for the plan.
        /// </summary>
        private bool Load()
        {
            return reservedSparesForJobPanel.LoadForPlanReserve(CurrentJobPlan);
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


    }
}
