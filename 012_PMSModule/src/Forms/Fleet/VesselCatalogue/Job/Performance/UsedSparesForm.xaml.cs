/*
 * Window that passes the caller's spares collection to the embedded reserve panel, loads it for
 * the given job and plan, and cancels closing while the panel's validator reports errors.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using PMSModule.UIEntities;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Performance
{
    /// <summary>
    /// Interaction logic for UsedSparesForm.xaml
    /// </summary>
    public partial class UsedSparesForm
    {
        #region Public data
        public bool IsLoadedSuccessful {get; private set;}
        #endregion
        //------------------------------------------------------------------------------
        #region Constructors
        public UsedSparesForm(UI_Job job, UI_JobPlan plan, ObservableCollection<UI_ReserveForJobPlan> usingSparesForJobPlan)
        {
            InitializeComponent();

            reservePanel.ReservesForJobPlan = usingSparesForJobPlan;
            // The load result is stored rather than acted on, so the caller decides whether to
            // show the window.
            IsLoadedSuccessful = reservePanel.LoadForJobExecuting(job, plan);
        }
        #endregion
        //------------------------------------------------------------------------------

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = reservePanel.Validator_HasErrors();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Validation runs on load only so that errors show early; the returned flag is not
            // used here.
            reservePanel.Validator_HasErrors();
        }
    }
}
