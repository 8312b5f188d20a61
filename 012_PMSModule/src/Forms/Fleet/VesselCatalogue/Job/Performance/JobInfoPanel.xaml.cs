/*
 * Panel that shows the job supplied through the CurrentJob dependency property, with a button that
 * opens a popup of job details and planning. The popup opens only when the inner panel's LoadData
 * reports success, and ShowJobPlan defaults to true through its registered metadata.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using PMSModule.UIEntities;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    /// Interaction logic for JobInfoPanel.xaml
    /// </summary>
    public partial class JobInfoPanel
    {
        #region Dependency properties
        /// <summary>Gets or Sets the CurrentJob </summary>
        public static DependencyProperty CurrentJobProperty = DependencyProperty.Register("CurrentJob", typeof (UI_Job), typeof (JobInfoPanel), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// CLR wrapper over CurrentJobProperty, so XAML bindings and code read and write one stored
        /// value.
        /// </summary>
        public UI_Job CurrentJob
        {
            get { return (UI_Job)GetValue(CurrentJobProperty); }
            set { SetValue(CurrentJobProperty, value); }
        }

        /// <summary>Gets or Sets the ShowJobPlan </summary>
        public static DependencyProperty ShowJobPlanProperty = DependencyProperty.Register("ShowJobPlan", typeof (bool), typeof (JobInfoPanel), new FrameworkPropertyMetadata(true));
        public bool ShowJobPlan
        {
            get { return (bool)GetValue(ShowJobPlanProperty); }
            set { SetValue(ShowJobPlanProperty, value); }
        }

        #endregion
        //------------------------------------------------------------------------------
        #region Constructors
        public JobInfoPanel()
        {
            InitializeComponent();
        }
        #endregion
        //------------------------------------------------------------------------------

        private void BtnView_Click(object sender, RoutedEventArgs e)
        {
            // IsOpen takes LoadData's result directly, so a failed load leaves the popup closed
            // instead of showing empty content.
            popupForViewJobInViewMode.IsOpen = JobInfoAndPlanningPan.LoadData(); 
        }

        /// <summary>
        /// Counterpart to BtnView_Click that hides the popup whatever the load state.
        /// </summary>
        private void ClosePopup()
        {
            popupForViewJobInViewMode.IsOpen = false; 
        }
    }
}
