/*
 * Dialog that plans a job, either creating a new plan when no plan is passed or editing the one
 * given. The constructor only stores the job and plan; Window_Loaded runs Load, which fills
 * CurrentJob, prepares or reloads JobPlanItem, fills the rank combo and then sets PlanDate. Each
 * PlanDate change copies the date into JobPlanItem and, outside the Terminal module, refreshes the
 * responsible person shown for every rank. The plan, plan-and-reserve and save buttons validate
 * the date picker and rank combo, call JobPlanHistoryManager, and report success to the caller
 * through JobWasSuccessfulPlanned.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BaseLib;
using BaseLib.Services;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using UIMessager.Services.Message;
using PMSModule.Services;
using PMSModule.UIEntities;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning;
using PMSModule.Forms.Store.Reserve;
using Shared;
using UIMessager.Properties;
using System.Windows.Data;
using System.Windows.Controls;
using Resources.Validators;

#endregion

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    /// <summary>
    ///     Interaction logic for PlanJobForm.xaml
    /// </summary>
    public partial class PlanJobForm : Window
    {
        public static readonly DependencyProperty ActionProperty =
            DependencyProperty.Register(
                "Action",
                typeof(ActionMode),
                typeof(PlanJobForm),
                new FrameworkPropertyMetadata(ActionMode.None));

        public static readonly DependencyProperty ShowJobPlanInJobInfoPanelProperty =
            DependencyProperty.Register(
                "ShowJobPlanInJobInfoPanel",
                typeof(bool),
                typeof(PlanJobForm),
                new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty CurrentJobProperty = DependencyProperty.Register(
            "CurrentJob",
            typeof(UI_Job),
            typeof(PlanJobForm),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty JobPlanItemProperty = DependencyProperty.Register(
            "JobPlanItem",
            typeof(UI_JobPlan),
            typeof(PlanJobForm),
            new FrameworkPropertyMetadata());

        /// <summary>
        /// The change callback is what keeps JobPlanItem.PlanDate and the responsible persons in
        /// step with the date picker.
        /// </summary>
        public static readonly DependencyProperty PlanDateProperty = DependencyProperty.Register(
            "PlanDate",
            typeof(DateTime),
            typeof(PlanJobForm),
            new FrameworkPropertyMetadata(PlanDateChanged));


        /// <summary>
        /// A null plan selects Add mode and a given plan selects Edit mode; the data is only read
        /// later, in Window_Loaded.
        /// </summary>
        public PlanJobForm(UI_Job job, PMS_JobPlan plan = null, bool showJobPlanInJobInfoPanel = true)
        {
            InitializeComponent();
            ShowJobPlanInJobInfoPanel = showJobPlanInJobInfoPanel;

            this.jobSource = job;
            this.jobPlanSource = plan;

            if (plan == null)
                Action = ActionMode.Add;
            else
                Action = ActionMode.Edit;
        }

        public ActionMode Action { get { return (ActionMode)GetValue(ActionProperty); } set { SetValue(ActionProperty, value); } }
        public UI_Job CurrentJob { get { return (UI_Job)GetValue(CurrentJobProperty); } set { SetValue(CurrentJobProperty, value); } }
        public UI_JobPlan JobPlanItem { get { return (UI_JobPlan)GetValue(JobPlanItemProperty); } set { SetValue(JobPlanItemProperty, value); } }
        public DateTime PlanDate { get { return (DateTime)GetValue(PlanDateProperty); } set { SetValue(PlanDateProperty, value); } }
        public bool ShowJobPlanInJobInfoPanel { get { return (bool)GetValue(ShowJobPlanInJobInfoPanelProperty); } set { SetValue(ShowJobPlanInJobInfoPanelProperty, value); } }

        /// <summary>
        /// The rank list is kept only as the combo's ItemsSource, so it is null until LoadRankList
        /// has run.
        /// </summary>
        private ListCollectionView RankWithResponsibleItems { get { return (ListCollectionView)cmb_ResponsRank.ItemsSource; } set { cmb_ResponsRank.ItemsSource = value; } }

        /// <summary>
        /// Read by the caller after the dialog closes to learn whether a plan was created or
        /// changed.
        /// </summary>
        public bool JobWasSuccessfulPlanned { get; private set; }

        private UI_Job jobSource { get; set; }
        private PMS_JobPlan jobPlanSource { get; set; }

        /// <summary>
        /// Evaluated on every access; responsible persons are looked up in every module except
        /// Terminal.
        /// </summary>
        private static bool loadResponsiblePerson { get { return AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Terminal; } }

        #region window events
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // In Add mode the job must already carry its last executed, restarted or postponed
            // record, since only Edit mode loads it here; without it the window closes.
            if (!Load() || CurrentJob.LastExecutedOrRestartedOrPosponedHistoryRecord == null)
            {
                Close();
                return;
            }

            // When editing a plan dated before the last record, the earlier plan date becomes the
            // minimum so the existing value stays selectable. Example: last record on the 10th,
            // plan on the 5th gives a minimum of the 5th; in Add mode the record's date is always
            // used.
            var minDate = Action == ActionMode.Edit && CurrentJob.LastExecutedOrRestartedOrPosponedHistoryRecord.ExecuteDate > JobPlanItem.PlanDate ?
                          JobPlanItem.PlanDate :
                          CurrentJob.LastExecutedOrRestartedOrPosponedHistoryRecord.ExecuteDate;

            // The window closes if the picker's allowed range cannot be set.
            if (!JobPlanHistoryManager.SetAvailabilePeriodToDatePickerForEnterLogDate(ref this.cld_PlanDate, minDate, false))
                Close();


        }
        #endregion

        #region load data
        /// <summary>
        /// Returns false when no plan item could be prepared or reloaded, or in Edit mode when the
        /// job's last history cannot be loaded.
        /// </summary>
        private bool Load()
        {
            CurrentJob = jobSource;

            if (Action == ActionMode.Add)
                JobPlanItem = JobPlanHistoryManager.PrepareJobPlan(CurrentJob, true);
            else
            {
                JobPlanItem = JobPlanHistoryManager.ReLoadJobPlanItem(jobPlanSource);

                if (!JobPlanHistoryManager.LoadLastExecutedOrRestartedHistoryForJob(CurrentJob, true))
                    return false;
            }

            // The rank list is filled before PlanDate is set, because the PlanDate callback walks
            // that list to assign responsible persons.
            if (JobPlanItem != null)
            {
                LoadRankList();
                PlanDate = JobPlanItem.PlanDate;
            }

            return JobPlanItem != null;
        }

        /// <summary>
        /// Static callback for the dependency property; it needs JobPlanItem to be set, which Load
        /// guarantees before it assigns PlanDate.
        /// </summary>
        private static void PlanDateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var res = (PlanJobForm)d;
            res.JobPlanItem.PlanDate = res.PlanDate;

            if (loadResponsiblePerson)
                res.LoadResponsibleList();
        }

        private bool LoadRankList()
        {
            var entities = UsualEntityManager.GetRankItems(false, true);

            if (entities != null)
            {
                var listRank = new List<RankWithResponsibleItemViewModel>();

                foreach (var e in entities)
                {
                    var res = new RankWithResponsibleItemViewModel(e);

                    listRank.Add(res);
                }

                RankWithResponsibleItems = new ListCollectionView(listRank);

                // Ranks without an entity are skipped when matching, and no item is preselected if
                // none has the plan's IdRank.
                var selectItem = listRank.Where(i => i.RankEntity.Entity != null && i.RankEntity.Entity.Id == JobPlanItem.IdRank).FirstOrDefault();

                if (selectItem != null)
                    RankWithResponsibleItems.MoveCurrentTo(selectItem);

                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Returns false only when the rank list has not been built yet.
        /// </summary>
        private bool LoadResponsibleList()
        {
            if (RankWithResponsibleItems == null)
                return false;

            foreach (RankWithResponsibleItemViewModel item in RankWithResponsibleItems)
            {
                Person responsiblePerson = null;

                if (item.RankEntity.Entity != null)
                {
                    var actPosibl = Person.GetActualResponsibleOfJobByRankForShip(Module.CurrentShip, PlanDate, item.RankEntity.Entity.Id);

                    // A person is shown only when exactly one actual responsible is found for the
                    // current ship on PlanDate; with none or, say, two people holding the rank,
                    // the rank shows no one.
                    if (actPosibl.Count == 1)
                        responsiblePerson = actPosibl.First();
                }

                // Assigned on every pass, so a rank that no longer has a single responsible is
                // cleared.
                item.ActivePerson = responsiblePerson;
            }

            return true;
        }
        #endregion

        #region specification button events
        private void BtnPlanJob_Click(object sender, RoutedEventArgs e)
        {
            // The non-short-circuit | makes both controls run their check, so both show their
            // errors at once.
            if (cld_PlanDate.HasErrors(true) | cmb_ResponsRank.HasErrors(true))
            {
                    MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
            }
            else if (JobPlanHistoryManager.PlanJob(JobPlanItem))
            {
                JobWasSuccessfulPlanned = true;
                Close();
            }
        }

        private void BtnPlanJobAndReserve_Click(object sender, RoutedEventArgs e)
        {
            if (cld_PlanDate.HasErrors(true) | cmb_ResponsRank.HasErrors(true))
            {
                    MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
            }
            else if (JobPlanHistoryManager.PlanJob(JobPlanItem))
            {
                JobWasSuccessfulPlanned = true;

                // Close does not end the method; the reservation dialog opens after this window
                // has closed.
                Close();

                // The reservation form receives the plan with its job attached and is shown only
                // if it loaded.
                JobPlanItem.Job = CurrentJob;
                var reserveForm = new ReservedSparesForJobForm(JobPlanItem, CurrentJob);
                if (reserveForm.IsLoadedSuccessful)
                    reserveForm.ShowDialog();
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // Both checks run here as well, because | does not short-circuit.
            if (cld_PlanDate.HasErrors(false) | cmb_ResponsRank.HasErrors(false))
            {
                    MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
            }
            else
            {
                var planChanged = false;

                if (JobPlanHistoryManager.SaveJobPlanItem(JobPlanItem, out planChanged))
                {
                    // The window closes after any successful save, but the caller is told of
                    // success only if the plan actually changed; a failed save leaves the window
                    // open.
                    if (planChanged)
                        JobWasSuccessfulPlanned = true;

                    Close();
                }
            }
        }
        #endregion
    }
}
