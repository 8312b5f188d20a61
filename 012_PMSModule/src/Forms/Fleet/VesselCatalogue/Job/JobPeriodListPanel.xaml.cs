/*
 * Code-behind for the panel that lists a job's periods, whose DataContext must be a
 * JobPeriodListEditViewModel. The add and delete buttons pass their items to that view model,
 * which sets the item's IsChecked flag and rebuilds both the checked list and the list of periods
 * available to add. Validator_HasErrors goes through every row container of PeriodList and checks
 * the special-unit and date-span panels inside it, using the validation group of either the
 * template editor or the job editor.
 */
using DBServices.Services;
using PMSModule.Forms.Fleet.VesselCatalogue.Job.ViewModel;
using PMSModule.UIEntities;
using Resources.Validators;
using Shared.DateSpan;
using Shared.SpecialUnit;
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    public partial class JobPeriodListPanel : UserControl
    {
        internal JobPeriodListEditViewModel PeriodListEditViewModel
        {
            // A direct cast, so giving the panel a DataContext of any other type makes this getter
            // throw.
            get => (JobPeriodListEditViewModel)DataContext;
            set => DataContext = value;
        }

        /// <summary>
        /// Null when nothing is selected in the combo box or the selected item is not a period
        /// item.
        /// </summary>
        public UI_JobPeriodTypeCheckedItem SelectPeriodTypeForAdd => cmb_CounterTypesForAdd.SelectedItem as UI_JobPeriodTypeCheckedItem;

        public JobPeriodListPanel()
        {
            InitializeComponent();
        }



        private void LoadPeriodLists(UI_JobPeriodTypeCheckedItem selectPeriod = null)
        {
            PeriodListEditViewModel.LoadPeriodLists();
            PeriodList.ScrollIntoView(selectPeriod);
        }

        public bool Validator_HasErrors()
        {
            // Template jobs are validated under "JobTemplEditPanel" and ordinary jobs under
            // "JobEditPanel".
            var groupName = PeriodListEditViewModel.CurrentJob.IsUseTemplate ?
                            "JobTemplEditPanel" :
                            "JobEditPanel";
            bool hasErrors = false;

            //SpecialUnit panel in period item
            foreach (var item in PeriodList.Items)
            {
                var itemUI = (ListBoxItem)PeriodList.ItemContainerGenerator.ContainerFromItem(item);
                // Required-value checks apply only to rows whose state is CheckForAdding, so
                // already saved rows are only checked for format errors.
                bool checkIsRequared = (item as UI_JobPeriodTypeCheckedItem).State == CheckedState.CheckForAdding;
                // The non-short-circuit |= means both panel checks still run on every row after an
                // error is found, and any single error makes the result true.
                hasErrors |= ValidateHelper.HasErrorsInAllTargetElements<SpecialUnitPanelOld, Grid>(itemUI, groupName, checkIsRequared, SpecialUnitPanelOld.HasErrorsInSpecialUnitPanel);

                // проверка интервала срока эксплуатации
                hasErrors |= ValidateHelper.HasErrorsInAllTargetElements<DateSpanPanel, Grid>(itemUI, groupName, checkIsRequared, DateSpanPanel.HasErrorsInSpecialUnitPanel);
            }

            return hasErrors;
        }

        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // If nothing is selected for adding, the view model does nothing.
            PeriodListEditViewModel.AddSelectPeriodToList();
        }

        private void BtnDelPeriod_Click(object sender, RoutedEventArgs e)
        {
            // The delete button inherits its row's period item as DataContext. If that item is not
            // a period item it becomes null, and the view model ignores it.
            var selectForDel = ((FrameworkElement)sender).DataContext as UI_JobPeriodTypeCheckedItem;
            PeriodListEditViewModel.RemovePeriodFromList(selectForDel);
        }
    }
}
