/*
 * Backs the Equipage menu button with the commands the view binds to, a vessel-selected flag, the
 * visibility of the extra buttons and a marine-convention sub-view-model. The constructor builds
 * the commands and registers a ship-change callback that re-raises IsVesselSelected, so bindings
 * query it again. It then creates the convention view-model. Load is meant to be called after
 * construction: it reloads the current convention unless EQUIPAGE is disallowed. The Personal
 * command opens the crew form and passes it the module's status-date and last-export settings.
 */
using EQUIPAGEModule.ViewModels.MarineConvention;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;

namespace PMSModule.ViewModels.MainForm
{
    /// <summary> VM для управления состоянием кнопки Equipage</summary>
    public class EquipageMenuButtonViewModel : NotificationObject
    {
        #region ===================================== Свойства и локальные переменные ====================================

        #region ======================== Команды отображения форм ========================
        /// <summary> Показать форму Personal </summary>
        public DelegateCommand PersonalCommand { get; private set; }
        /// <summary> Показать форму Crew Matrix </summary>
        public DelegateCommand ShowCrewMatrixCommand { get; private set; }
        /// <summary> Показать форму Crew Documents </summary>
        public DelegateCommand ShowCrewDocumentsCommand { get; private set; }
        /// <summary> Показать форму Contracts </summary>
        public DelegateCommand ShowContractsCommand { get; private set; }
        #endregion

        /// <summary>
        /// Computed on every read from the shared current ship and has no backing field. The view
        /// therefore sees a new value only when CurrentShipChange raises PropertyChanged for it.
        /// </summary>
        public bool IsVesselSelected { get { return Shared.Module.CurrentShip != null; } }
        /// <summary>
        /// Collapsed when the module runs independently, Visible otherwise. Nothing in this class
        /// raises PropertyChanged for it, so the value is read when the binding is evaluated.
        /// </summary>
        public Visibility AdditionalBtns_Visibility { get { return BaseLib.AppManager.CommonInfo.Module_IsIndependent ? Visibility.Collapsed : Visibility.Visible; } }

        private CurrentMarineConventionViewModel _CurrentMarineConventionVM;
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, including when the same instance
        /// is assigned again.
        /// </summary>
        public CurrentMarineConventionViewModel CurrentMarineConventionVM
        {
            get { return _CurrentMarineConventionVM; }
            set
            {
                _CurrentMarineConventionVM = value;
                RaisePropertyChanged(() => CurrentMarineConventionVM);
            }
        }

        #endregion

        #region ============================================= Конструктор ============================================

        public EquipageMenuButtonViewModel()
        {
            InitializeVM();
        }

        private void InitializeVM()
        {
            PersonalCommand = new DelegateCommand(OnPersonalCommand);
            ShowContractsCommand = new DelegateCommand(OnShowContractsCommand);
            ShowCrewDocumentsCommand = new DelegateCommand(OnShowCrewDocumentsCommand);
            ShowCrewMatrixCommand = new DelegateCommand(OnShowCrewMatrixCommand);

            // EquipageModule
            Shared.CurrentShipManager.SetActionOnCurrentShipChanged(CurrentShipChange);
            // Assigned through the property so bound views are notified. Load dereferences it
            // without a null check, so it must exist before Load runs.
            CurrentMarineConventionVM = new CurrentMarineConventionViewModel(false, true, true);
        }
        /// <summary>
        /// Registered with the shared ship manager in InitializeVM and only re-raises the computed
        /// IsVesselSelected.
        /// </summary>
        private void CurrentShipChange()
        {
            RaisePropertyChanged(() => IsVesselSelected);
        }

        #endregion

        #region ======================================== Методы и обработчики ========================================

        public void Load()
        {
            // When DisallowEQUIPAGE is set the reload is skipped, and the convention view-model
            // stays as the constructor created it.
            if (!BaseLib.AppManager.CommonInfo.DisallowEQUIPAGE) CurrentMarineConventionVM.ReloadCurrentConvention();
        }

        private void OnPersonalCommand()
        {
            // Opens the crew form in Vessel_Main mode and hands it the module-level
            // CheckStatusDate and UseLastExportDate values.
            EQUIPAGEModule.ViewCreator.CrewForm_Show(EQUIPAGEModule.UI.PersonMode.Vessel_Main, Module.CheckStatusDate, Module.UseLastExportDate);
        }
        private void OnShowContractsCommand()
        {
            UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mAvailableInNextVersion);
        }
        private void OnShowCrewDocumentsCommand()
        {
            UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mAvailableInNextVersion);
        }
        private void OnShowCrewMatrixCommand()
        {
            UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mAvailableInNextVersion);
        }

        #endregion
    }
}
