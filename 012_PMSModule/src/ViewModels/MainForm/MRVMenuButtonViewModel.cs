/*
 * Provides the commands behind the MRV menu buttons and an IsVesselSelected flag. The flag is
 * refreshed through a current-ship-changed callback registered at construction. Each command first
 * checks whether the licence disallows MRV and, if so, shows a not-available message and stops.
 * Otherwise voyage management and CO2 emissions open MRV views, while fuel consumption and energy
 * efficiency only show a next-version notice.
 */
using BaseLib;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Resources.Properties;
using Shared;


namespace PMSModule.ViewModels.MainForm
{
    public class MRVMenuButtonViewModel : NotificationObject
    {
        #region Command
        public DelegateCommand ShowVoyageManagementCommand { get; private set; }
        public DelegateCommand ShowEnergyEfficiencyCommand { get; private set; }
        public DelegateCommand ShowFuelConsumptionCommand { get; private set; }
        public DelegateCommand ShowCO2EmissionsManagementCommand { get; private set; }
        #endregion
        #region Properties
        /// <summary>
        /// Read live from the shared current ship; bindings see a change only when
        /// CurrentShipChange raises it.
        /// </summary>
        public bool IsVesselSelected => Shared.Module.CurrentShip != null;
        #endregion

        #region Constructors
        public MRVMenuButtonViewModel()
        {
            InitializeVM();
        }

        private void InitializeVM()
        {
            ShowVoyageManagementCommand = new DelegateCommand(OnVoyageManagementCommand);
            ShowEnergyEfficiencyCommand = new DelegateCommand(OnEnergyEfficiencyCommand);
            ShowFuelConsumptionCommand = new DelegateCommand(OnFuelConsumptionCommand);
            ShowCO2EmissionsManagementCommand = new DelegateCommand(OnCO2EmissionsCommand);

            // Registered with the shared ship manager, so selecting another vessel anywhere
            // refreshes IsVesselSelected.
            CurrentShipManager.SetActionOnCurrentShipChanged(CurrentShipChange);
        }

        private void CurrentShipChange()
        {
            RaisePropertyChanged(() => IsVesselSelected);
        }
        #endregion

        #region Metods
        /// <summary>
        /// The DisallowMRV check is repeated at the start of each command, so the licence notice
        /// appears whichever button is pressed.
        /// </summary>
        private void OnVoyageManagementCommand()
        {
            if (AppManager.CommonInfo.DisallowMRV)
            {
                UIMessager.Services.Message.MsgInformation.Show(ResourcesMainW.txtNotAvailableMRVModuleForLic);
                return;
            }

            MRVModule.ViewCreator.VoyageManagementForm_Show();
        }

        /// <summary>
        /// Even with MRV allowed, this and the energy efficiency command open nothing and only show
        /// the next-version message.
        /// </summary>
        private void OnFuelConsumptionCommand()
        {
            if (AppManager.CommonInfo.DisallowMRV)
            {
                UIMessager.Services.Message.MsgInformation.Show(ResourcesMainW.txtNotAvailableMRVModuleForLic);
                return;
            }

            UIMessager.Services.Message.MsgInformation.Show(PMSModule.Properties.ResourcesMsg.mAvailableInNextVersion);
        }

        private void OnEnergyEfficiencyCommand()
        {
            if (AppManager.CommonInfo.DisallowMRV)
            {
                UIMessager.Services.Message.MsgInformation.Show(ResourcesMainW.txtNotAvailableMRVModuleForLic);
                return;
            }

            UIMessager.Services.Message.MsgInformation.Show(PMSModule.Properties.ResourcesMsg.mAvailableInNextVersion);
        }

        private void OnCO2EmissionsCommand()
        {
            if (AppManager.CommonInfo.DisallowMRV)
            {
                UIMessager.Services.Message.MsgInformation.Show(ResourcesMainW.txtNotAvailableMRVModuleForLic);
                return;
            }

            MRVModule.ViewCreator.Report_Show();
        }
        #endregion
    }
}
