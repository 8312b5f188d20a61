/*
 * Backs the HSEQ menu button with commands that open company, fleet and vessel HSEQ views and
 * document-management views. After such a view call returns, the handler asks a shared statistic
 * view-model to recalculate, so the menu counters follow the work done there. Both statistic
 * view-models are taken from Module in the constructor, so they are the same module-wide instances
 * the PMS menu uses. The HSEQ handlers check the license flag first and the module type second.
 * When a check fails they show an information message instead of opening a view. The ship-change
 * callback keeps IsVesselSelected current in bindings.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Properties;
using System.Windows;

namespace PMSModule.ViewModels.MainForm
{
    /// <summary> VM для управления состоянием кнопки HSEQ</summary>
    public class HSEQMenuButtonViewModel : NotificationObject
    {
        #region ===================================== Свойства и локальные переменные ====================================

        /// <summary>
        /// Not created here. The constructor fills it from Module, so recalculations made through
        /// it show wherever else that instance is bound.
        /// </summary>
        public CurrentVesselStatisticViewModel CurrentVesselStatisticVM { get; private set; }
        public CompanylStatisticViewModel CompanylStatisticVM { get; private set; }


        #region ======================== Команды отображения форм ========================
        /// <summary> Показать форму Audits on Company </summary>
        public DelegateCommand CompanyAuditsCommand { get; private set; }
        /// <summary> Показать форму Documents Management on Company </summary>
        public DelegateCommand CompanyDocManagementCommand { get; private set; }
        /// <summary> Показать форму Inspections on Fleet </summary>
        public DelegateCommand FleetInspectionsCommand { get; private set; }
        /// <summary> Показать форму ISM </summary>
        public DelegateCommand SMSCommand { get; private set; }
        /// <summary> Показать форму Alarms&Learning </summary>
        public DelegateCommand AlarmsAndLearningCommand { get; private set; }
        /// <summary> Показать форму Security Meeting </summary>
        public DelegateCommand SecurityMeetingCommand { get; private set; }
        /// <summary> Показать форму Documents Management on Vessel </summary>
        public DelegateCommand VesselDocManagementCommand { get; private set; }
        #endregion


        /// <summary>
        /// Recomputed on each read. Bindings refresh it only when CurrentShipChange raises
        /// PropertyChanged.
        /// </summary>
        public bool IsVesselSelected { get { return Shared.Module.CurrentShip != null; } }
        public bool IsModuleTypeCompany { get { return BaseLib.AppManager.CommonInfo.Module_IsTypeCompany; } }
        /// <summary>
        /// Ship-type modules get the ship inspections caption and every other module type gets the
        /// fleet caption, both from HSEQModule resources.
        /// </summary>
        public string FleetInspectionButtonName { get { return BaseLib.AppManager.CommonInfo.Module_IsTypeShip ? HSEQModule.Properties.Resources.fShipInspectionsAndAudits : HSEQModule.Properties.Resources.fFleetInspectionsAndAudits; } }


        #endregion

        #region ============================================= Конструктор ============================================

        public HSEQMenuButtonViewModel()
        {
            InitializeVM();

            // Handlers dereference both statistic view-models without null checks. Assigning them
            // in the constructor means they exist before the view can invoke any command.
            CompanylStatisticVM = Module.CompanylStatisticVM;
            CurrentVesselStatisticVM = Module.CurrentVesselStatisticVM;
        }

        private void InitializeVM()
        {
            CompanyAuditsCommand = new DelegateCommand(OnCompanyAuditsCommand);
            CompanyDocManagementCommand = new DelegateCommand(OnCompanyDocManagementCommand);
            FleetInspectionsCommand = new DelegateCommand(OnFleetInspectionsCommand);
            SMSCommand = new DelegateCommand(OnSMSCommand);
            AlarmsAndLearningCommand = new DelegateCommand(OnAlarmsAndLearningCommand);
            SecurityMeetingCommand = new DelegateCommand(OnSecurityMeetingCommand);
            VesselDocManagementCommand = new DelegateCommand(OnVesselDocManagementCommand);

            // Hooks the shared ship manager so a change of current ship re-raises
            // IsVesselSelected.
            Shared.CurrentShipManager.SetActionOnCurrentShipChanged(CurrentShipChange);
        }
        private void CurrentShipChange()
        {
            RaisePropertyChanged(() => IsVesselSelected);
        }

        #endregion

        #region ======================================== Методы и обработчики ========================================

        public void Load()
        {
        }

        private void OnCompanyAuditsCommand()
        {
            // The license check is tested first. With DisallowHSEQ set, a company or ship module
            // still gets the license message, not the view.
            if (BaseLib.AppManager.CommonInfo.DisallowHSEQ)
            {
                UIMessager.Services.Message.MsgInformation.Show(Resources.Properties.ResourcesMainW.txtNotAvailableHSEQModuleForLic);
            }
            else if (BaseLib.AppManager.CommonInfo.Module_IsCompany || BaseLib.AppManager.CommonInfo.Module_IsShip)
            {
                // Reached only for company or ship modules. Any other module type falls through to
                // the not-available message.
                HSEQModule.ViewCreator.CompanyAuditsView_Show();
                // Runs after the view call returns and refreshes the company inspection counters
                // on the menu.
                CompanylStatisticVM.CalculateCompanyInspectionStatistic();
            }
            else
                UIMessager.Services.Message.MsgInformation.Show(Resources.Properties.ResourcesMainW.txtNotAvailableModule);
        }
        private void OnCompanyDocManagementCommand()
        {
            // No license or module-type check here, unlike the audits and inspections handlers.
            // The company document-overdue count is recalculated after the view call.
            DMSModule.ViewCreator.CompanyDocumentsView_Show();
            CompanylStatisticVM.CalculateDocumentsOverdue();
        }
        private void OnFleetInspectionsCommand()
        {
            if (BaseLib.AppManager.CommonInfo.DisallowHSEQ)
            {
                UIMessager.Services.Message.MsgInformation.Show(Resources.Properties.ResourcesMainW.txtNotAvailableHSEQModuleForLic);
            }
            else if (BaseLib.AppManager.CommonInfo.Module_IsCompany || BaseLib.AppManager.CommonInfo.Module_IsShip)
            {
                HSEQModule.ViewCreator.FleetInspectionsView_Show();

                // The fleet-wide statistic is recalculated only for company modules, while the
                // current-vessel statistic runs for both. For example, a ship module reaches only
                // CalculateInspectionStatistic.
                if (BaseLib.AppManager.CommonInfo.Module_IsCompany)
                    CompanylStatisticVM.CalculateFleetInspectionStatistic();
                CurrentVesselStatisticVM.CalculateInspectionStatistic();

            }
            else
                UIMessager.Services.Message.MsgInformation.Show(Resources.Properties.ResourcesMainW.txtNotAvailableModule);
        }
        private void OnSMSCommand()
        {
            // Only the SMS license flag is checked here. There is no module-type check before the
            // SMS view opens.
            if (BaseLib.AppManager.CommonInfo.DisallowSMS)
            {
                UIMessager.Services.Message.MsgInformation.Show(Resources.Properties.ResourcesMainW.txtNotAvailableSMSModuleForLic);
            }
            else
                DMSModule.ViewCreator.SmsView_Show();
        }
        private void OnAlarmsAndLearningCommand()
        {
            UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mAvailableInNextVersion);
        }
        private void OnSecurityMeetingCommand()
        {
            UIMessager.Services.Message.MsgInformation.Show(Properties.ResourcesMsg.mAvailableInNextVersion);
        }
        /// <summary>
        /// The status date is passed as a lambda, so the view reads Module.CheckStatusDate when it
        /// invokes it, not at click time. The export setting and the current ship's import/export
        /// package view-model are passed as values.
        /// </summary>
        private void OnVesselDocManagementCommand()
        {
            // Окно менеджмент операраива
            DMSModule.ViewCreator.VesselDocumentsView_Show(() => Module.CheckStatusDate, Module.UseLastExportDate, Module.LastIEPackageForCurrentShipVM);
            // Refreshes the vessel document counters after the document view call returns.
            CurrentVesselStatisticVM.CalculateDocumentsStatistic();
        }

        #endregion
    }
}
