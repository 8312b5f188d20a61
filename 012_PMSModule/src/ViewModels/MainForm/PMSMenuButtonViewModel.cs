/*
 * Backs the PMS main menu with commands that open store, planning, catalogue, counter-entry and
 * requisition screens. After most of these it recalculates the shared vessel or company statistic
 * view-models, so the menu figures follow the edits. The store, catalogue and counter forms open
 * with ShowDialog, so their recalculation runs only after the user closes the form. Module-type
 * checks on the common info decide which statistics are refreshed and whether the requisition list
 * opens at all. IsVesselSelected is kept current through the shared ship-change callback.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Properties;
using System.Windows;

namespace PMSModule.ViewModels.MainForm
{
    /// <summary> VM для главного меню PMS</summary>
    public class PMSMenuButtonViewModel : NotificationObject
    {
        #region ===================================== Свойства и локальные переменные ====================================

        /// <summary>
        /// Visible for every module type except Company, where it collapses.
        /// </summary>
        public Visibility BtnStore_Visibility { get { return BaseLib.AppManager.CommonInfo.Module != BaseLib.CommonProgrammInfo.TypeModule.Company ? Visibility.Visible : Visibility.Collapsed; } }

        public CurrentVesselStatisticViewModel CurrentVesselStatisticVM { get; private set; }
        public CompanylStatisticViewModel CompanylStatisticVM { get; private set; }


        #region ======================== Команды отображения форм ========================
        /// <summary> Команда показать форму Store Company </summary>
        public DelegateCommand StoreCompanyCommand { get; private set; }
        /// <summary> Команда показать форму Planing </summary>
        public DelegateCommand PlanningCommand { get; private set; }
        /// <summary> Команда показать форму Vessel Catalogue </summary>
        public DelegateCommand VesselCatalogueCommand { get; private set; }
        /// <summary> Команда показать форму Store Vessel </summary>
        public DelegateCommand StoreVesselCommand { get; private set; }
        /// <summary> Команда показать форму Counter Data Entry </summary>
        public DelegateCommand InputCounterValuesCommand { get; private set; }
        /// <summary> Команда показать форму Vessel Order </summary>
        public DelegateCommand VesselOrderCommand { get; private set; }
        #endregion

        public bool IsVesselSelected { get { return Shared.Module.CurrentShip != null; } }

        #endregion

        #region ============================================= Конструктор ============================================

        public PMSMenuButtonViewModel()
        {
            InitializeVM();

            // Shares the module-wide statistic instances with the HSEQ menu. The handlers below
            // dereference them without null checks.
            CompanylStatisticVM = Module.CompanylStatisticVM;
            CurrentVesselStatisticVM = Module.CurrentVesselStatisticVM;
        }

        private void InitializeVM()
        {
            StoreCompanyCommand = new DelegateCommand(OnStoreCompanyCommand);
            PlanningCommand = new DelegateCommand(OnPlanningCommand);
            VesselCatalogueCommand = new DelegateCommand(OnVesselCatalogueCommand);
            StoreVesselCommand = new DelegateCommand(OnStoreVesselCommand);
            InputCounterValuesCommand = new DelegateCommand(OnInputCounterValuesCommand);
            VesselOrderCommand = new DelegateCommand(OnVesselOrderCommand);

            // A change of current ship re-raises the computed IsVesselSelected so bound buttons
            // re-evaluate.
            Shared.CurrentShipManager.SetActionOnCurrentShipChanged(CurrentShipChange);
        }
        private void CurrentShipChange()
        {
            RaisePropertyChanged(() => IsVesselSelected);
        }

        #endregion

        #region ======================================== Методы и обработчики ========================================

        private void OnStoreCompanyCommand()
        {
            // The company command passes false to StoreForm and the vessel command passes true.
            Forms.Store.StoreForm storecompanyForm = new Forms.Store.StoreForm(false);
            // A modal call, so the company store statistic is recalculated only after the form
            // closes.
            storecompanyForm.ShowDialog();
            CompanylStatisticVM.CalculateStoreStatistic();
        }


        private void OnPlanningCommand()
        {
            // The vessel store-and-plan statistic is always refreshed after planning. The company
            // store statistic is refreshed only when the module type is Company.
            ViewCreator.JobsPlanningView_Show();
            CurrentVesselStatisticVM.CalculateStoreAndPlanStatistic();

            // Редактирование данных в Store для компании
            if (BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company)
                CompanylStatisticVM.CalculateStoreStatistic();
        }

        private void OnVesselCatalogueCommand()
        {
            // Follows the same pattern as planning: vessel statistics after the modal form, and
            // company store statistics only for Company modules.
            Forms.Fleet.VesselCatalogue.VesselCatalogueForm vesselCatalogueForm = new Forms.Fleet.VesselCatalogue.VesselCatalogueForm();
            vesselCatalogueForm.ShowDialog();
            CurrentVesselStatisticVM.CalculateStoreAndPlanStatistic();

            // Редактирование данных в Store для компании
            if (BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company)
                CompanylStatisticVM.CalculateStoreStatistic();
        }

        private void OnStoreVesselCommand()
        {
            PMSModule.Forms.Store.StoreForm storevesselForm = new PMSModule.Forms.Store.StoreForm(true);
            storevesselForm.ShowDialog();

            // Only the vessel store statistic is refreshed after the vessel store form closes.
            CurrentVesselStatisticVM.CalculateStoreStatistic();
        }

        private void OnInputCounterValuesCommand()
        {
            Forms.Fleet.VesselCatalogue.Counter.CurrentCounterValuesForm form = new Forms.Fleet.VesselCatalogue.Counter.CurrentCounterValuesForm();
            // No statistic is recalculated after the counter-entry form closes.
            form.ShowDialog();
        }

        private void OnVesselOrderCommand()
        {
            // Requisitions open only for company or ship modules. Other module types get the
            // not-available message and no recalculation.
            if (BaseLib.AppManager.CommonInfo.Module_IsCompany || BaseLib.AppManager.CommonInfo.Module_IsShip)
            {
                ViewCreator.RequisitionListView_Show(false);
                // Recounts requisitions not closed by the company once the list view call returns.
                CurrentVesselStatisticVM.CalculateRequsitionNotClosedByCompany();
            }
            else
                UIMessager.Services.Message.MsgInformation.Show(Resources.Properties.ResourcesMainW.txtNotAvailableModule);
        }

        #endregion
    }
}
