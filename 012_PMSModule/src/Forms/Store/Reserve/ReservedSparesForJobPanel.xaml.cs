/*
 * A panel that lists the spare parts a job plan needs and lets the user manage them. It has two
 * modes, chosen by IsDoingJobMode. Job mode is entered through LoadForJobExecuting and lists the
 * spares used while doing a job. Plan mode is entered through LoadForPlanReserve and lists the
 * reserves for the plan. Both entry points store the job and plan, then call
 * ReloadForCurrentJobPlan, which rebuilds ReservesForJobPlan for the current mode. The store
 * buttons open a StoreForm and pass it one of two selection callbacks. After that dialog closes,
 * and after edits and deletes, the list is rebuilt from the current job and plan.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

using DBServices.PMS;
using PMSModule.UIEntities;
using System.Windows.Controls.Primitives;
using BaseLib;

namespace PMSModule.Forms.Store.Reserve
{
    /// <summary>
    /// Interaction logic for ReservedSparesForJobPanel.xaml
    /// </summary>
    public partial class ReservedSparesForJobPanel : UserControl
    {
        #region Properties
        #region Current Job and JobPlan
        private UIEntities.UI_JobPlan CurrentJobPlan { get; set; }
        private UIEntities.UI_Job CurrentJob { get; set; }
        #endregion

        #region ReservesForJobPlan
        /// <summary>
        /// необходимые запасы для выполнения планового задания
        /// </summary>
        public ObservableCollection<UI_ReserveForJobPlan> ReservesForJobPlan
        {
            get { return (ObservableCollection<UI_ReserveForJobPlan>)GetValue(ReservesForJobPlanProperty); }
            set { SetValue(ReservesForJobPlanProperty, value); }
        }
        public static DependencyProperty ReservesForJobPlanProperty = DependencyProperty.Register("ReservesForJobPlan", typeof(ObservableCollection<UI_ReserveForJobPlan>), typeof(ReservedSparesForJobPanel), new FrameworkPropertyMetadata(null));
        #endregion
        #endregion

        /// <summary>
        /// Sets job mode before reloading, because ReloadForCurrentJobPlan picks its data source
        /// from IsDoingJobMode. Returns false when the reload produced no list.
        /// </summary>
        public bool LoadForJobExecuting(UIEntities.UI_Job job, UIEntities.UI_JobPlan plan)
        {
            IsDoingJobMode = true;
            CurrentJobPlan = plan;
            CurrentJob = job;

            ReloadForCurrentJobPlan();

            return ReservesForJobPlan != null;
        }
        /// <summary>
        /// Plan mode uses no job, so CurrentJob keeps whatever value it had before.
        /// </summary>
        public bool LoadForPlanReserve(UIEntities.UI_JobPlan plan)
        {
            IsDoingJobMode = false;
            CurrentJobPlan = plan;

            ReloadForCurrentJobPlan();

            return ReservesForJobPlan != null;
        }

        /// <summary>
        /// In job mode, the current list is passed in along with the job and plan. In plan mode,
        /// only the plan is used to fetch its reserves.
        /// </summary>
        private void ReloadForCurrentJobPlan()
        {
            ReservesForJobPlan = IsDoingJobMode ? StoreInventoryManager.GetSparesForUsingJobPlan(ReservesForJobPlan, CurrentJob, CurrentJobPlan)
                : StoreManager.GetReserveForJobPlan(CurrentJobPlan);
        }

        /// <summary>
        /// Compares items by spare-library id, so two different store items of the same library
        /// spare count as duplicates. On a match it shows an information message and returns true.
        /// </summary>
        private bool IsAlreadyExistedStoreItem(PMS_StoreItem storeItem)
        {
            if (ReservesForJobPlan.Where(item => item.SpareLib.Id == storeItem.IdSpareLib).Any())
            {
                UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mErAlreadyExistSpareInList);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Selection callback for reserving. Each out flag is set up front, so every return path
        /// assigns them. Returns false for a duplicate spare. Otherwise it opens a ReserveForm, and
        /// only if that form reports a change or stale data does it reload this list and ask the
        /// store to reload.
        /// </summary>
        private bool OnSelectStoreItemFromStoreForReserve(PMS_StoreItem selectStoreItem, out bool showMsgAboutSelecting, out bool requiredReloadStore, out bool closeFormAfterSelection) 
        {
            requiredReloadStore = false;
            showMsgAboutSelecting = false;
            closeFormAfterSelection = false;

            if (IsAlreadyExistedStoreItem(selectStoreItem))
                return false;

            ReserveForm form = new ReserveForm(selectStoreItem, CurrentJobPlan, Shared.Module.CurrentShip);
            if (form.IsLoadedSuccessful) form.ShowDialog();
            if (form.WasChanged || form.IsReserveInfoBecomeNotActual)
            {
                ReloadForCurrentJobPlan();
                requiredReloadStore = true;
            }

            return true;
        }
        /// <summary>
        /// Selection callback for using a spare. It asks for the selection message, and instead of
        /// creating a reservation it adds the store item straight into the in-memory list for the
        /// current job.
        /// </summary>
        private bool OnSelectStoreItemFromStoreForUse(PMS_StoreItem selectStoreItem, out bool showMsgAboutSelecting, out bool requiredReloadStore, out bool closeFormAfterSelection) 
        {
            requiredReloadStore = false;
            showMsgAboutSelecting = true;
            closeFormAfterSelection = false;

            if (IsAlreadyExistedStoreItem(selectStoreItem))
                return false;

            ReservesForJobPlan = UIEntities.UI_ReserveForJobPlan.AddStoreItemToListForJobPlan(CurrentJob, selectStoreItem, ReservesForJobPlan, true);
            return true;
        }

        /// <summary>
        /// Returns true when any row's txt_Number box has validation errors. A single error message
        /// is shown for all rows together.
        /// </summary>
        public bool Validator_HasErrors()
        {
            bool has = false;

            foreach (object item in reserveList.Items)
            {
                // Gets the generated ListBoxItem for each data item so that the TextBox inside its
                // template can be checked.
                ListBoxItem lbi = (ListBoxItem)reserveList.ItemContainerGenerator.ContainerFromItem(item);

                // Uses |= so that every row is still checked after an error has been found.
                has |=

                    global::Resources.Validators.ValidateHelper.HasErrorsInTargetElement<TextBox>(lbi, "txt_Number", true);
            }

            if (has)
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);

            return has;
        }

        #region IsDoingJobMode
        public bool IsDoingJobMode
        {
            get { return (bool)GetValue(IsDoingJobModeProperty); }
            set { SetValue(IsDoingJobModeProperty, value); }
        }

        public static DependencyProperty IsDoingJobModeProperty = DependencyProperty.Register("IsDoingJobMode", typeof(bool), typeof(ReservedSparesForJobPanel), new FrameworkPropertyMetadata(false));
        #endregion

        public ReservedSparesForJobPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the row from the button's DataContext. The list is reloaded only when
        /// DeleteReserve reports success.
        /// </summary>
        private void BtnDel_Click(object sender, RoutedEventArgs e)
        {
            UIEntities.UI_ReserveForJobPlan rfj = ((FrameworkElement)sender).DataContext as UIEntities.UI_ReserveForJobPlan;
            if (StoreManager.DeleteReserve(rfj.Reserve))
            {
                ReloadForCurrentJobPlan();
            }
        }
        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            UIEntities.UI_ReserveForJobPlan rfj = ((FrameworkElement)sender).DataContext as UIEntities.UI_ReserveForJobPlan;
            // A row with an existing Reserve opens that reservation for editing. A row with no
            // reserve opens a new reservation for its store item on the current plan and ship.
            ReserveForm form = rfj.Reserve != null ? new ReserveForm(rfj.Reserve) : new ReserveForm(rfj.StoreItem, CurrentJobPlan, Shared.Module.CurrentShip);
            if (form.IsLoadedSuccessful) form.ShowDialog();
            if (form.WasChanged || form.IsReserveInfoBecomeNotActual)
                ReloadForCurrentJobPlan();
        }

        private void BtnSelectFromStoreAndReserve_Click(object sender, RoutedEventArgs e)
        {
            // The first StoreForm argument is true in every module except Company. Both select
            // buttons pass true, true and a selection callback, while BtnOpenStore passes false
            // and no callback.
            StoreForm form = new StoreForm(BaseLib.AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company, null, true, true, OnSelectStoreItemFromStoreForReserve);
            form.ShowDialog();
            // Reloads unconditionally, because the callbacks may have changed reserves or the list
            // while the store was open.
            ReloadForCurrentJobPlan();
        }

        private void BtnSelectFromStoreToUse_Click(object sender, RoutedEventArgs e)
        {
            StoreForm form = new StoreForm(BaseLib.AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company, null, true, true, OnSelectStoreItemFromStoreForUse);
            form.ShowDialog();
            ReloadForCurrentJobPlan();
        }

        private void BtnOpenStore_Click(object sender, RoutedEventArgs e)
        {
            StoreForm form = new StoreForm(BaseLib.AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company, null, false, true);
            form.ShowDialog();
            ReloadForCurrentJobPlan();
        }
    }
}
