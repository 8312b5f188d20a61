/*
 * Holds two view models for the main form. The first keeps one statistics object for the current
 * vessel. It rebuilds that object on demand and runs its separate calculations, skipping some by
 * module type. The second drives the menu button panel. It builds the child menu view models and
 * the import/export commands, and wires callbacks so that a ship change, an import or an export
 * refreshes button visibility and the vessel statistics. The selected menu tab is written back to
 * user settings whenever it changes.
 */
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.ViewModels.Services.Jobs;
using System;
using System.Linq;
using System.Text;

namespace PMSModule.ViewModels.MainForm
{
    /// <summary>
    /// Every Calculate and Reload method returns early while StatisticOfCurrentVessel is null, so
    /// callers may invoke them at any time, even when no vessel is chosen.
    /// </summary>
    public class CurrentVesselStatisticViewModel : NotificationObject
    {
        public UI.UI_VesselStatistic StatisticOfCurrentVessel { get; private set; }
        /// <summary>
        /// Bindings to this flag are refreshed only when CalculateWaitingEntitiesStatistic runs,
        /// not when the statistic object is replaced.
        /// </summary>
        public bool HasWaitingEntities { get { return StatisticOfCurrentVessel == null ? false : StatisticOfCurrentVessel.WaitingEntitiesCount > 0; } }
        private DBServices.UsualEntity.Ship _currentShip { get; set; }

        public CurrentVesselStatisticViewModel()
        {
        }

        /// <summary>
        /// The statistic is built and announced first, because each of the partial calculations
        /// below does nothing while it is null.
        /// </summary>
        public void CalculateAllStatistic()
        {
            if (Shared.Module.CurrentShip != null)
            {
                // The status check date and the last-export flag are read from Module at build
                // time, so a later change to them needs another call to this method.
                StatisticOfCurrentVessel = new UI.UI_VesselStatistic(Shared.Module.CurrentShip, Module.CheckStatusDate, Module.UseLastExportDate);
                RaisePropertyChanged(() => StatisticOfCurrentVessel);

                CalculateStoreAndPlanStatistic();
                CalculateDocumentsStatistic();
                CalculateRequsitionNotClosedByCompany();
                CalculateInspectionStatistic();
                CalculateWaitingEntitiesStatistic();
            }
            else StatisticOfCurrentVessel = null;
        }

        public void CalculateStoreAndPlanStatistic()
        {
            if (StatisticOfCurrentVessel == null) return;

            // Store shortage is not computed in the Terminal module; CalculateStoreStatistic
            // applies the same rule.
            if (BaseLib.AppManager.CommonInfo.Module != BaseLib.CommonProgrammInfo.TypeModule.Terminal)
                StatisticOfCurrentVessel.CalculateStoreInsufficient();

            StatisticOfCurrentVessel.CalculatePlanItemMissed();
            StatisticOfCurrentVessel.CalculateJobOverdueAndPostponed();
        }

        /// <summary>
        /// Reloads only the date of the last package created for the ship and calculates nothing
        /// else; CompanySettingsViewModel calls it after saving settings, before it refreshes
        /// documents, plans and stores.
        /// </summary>
        public void ReloadCheckDate()
        {
            if (StatisticOfCurrentVessel == null) return;
            StatisticOfCurrentVessel.LoadCreateDateLastPackageByShip();
        }

        public void CalculatePlanStatistic()
        {
            if (StatisticOfCurrentVessel == null) return;
            StatisticOfCurrentVessel.CalculatePlanItemMissed();
        }
        public void CalculateStoreStatistic()
        {
            if (StatisticOfCurrentVessel == null || BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Terminal) return;
            StatisticOfCurrentVessel.CalculateStoreInsufficient();
        }
        public void CalculateDocumentsStatistic()
        {
            if (StatisticOfCurrentVessel == null) return;
            StatisticOfCurrentVessel.CalculateDocumentsOverdue();
        }

        /// <summary>
        /// Returns 0 without calculating when there is no vessel or the module is independent;
        /// otherwise it returns the fresh count and raises HasWaitingEntities. The int return lets
        /// the export/import journal subscribe to it directly.
        /// </summary>
        public int CalculateWaitingEntitiesStatistic()
        {
            if (StatisticOfCurrentVessel == null || BaseLib.AppManager.CommonInfo.Module_IsIndependent) return 0;

            StatisticOfCurrentVessel.CalculateWaitingEntities();
            RaisePropertyChanged(() => HasWaitingEntities);

            return StatisticOfCurrentVessel.WaitingEntitiesCount;
        }

        public void CalculateRequsitionNotClosedByCompany()
        {
            // Requisitions are counted only in the ship or company module; every other module
            // leaves the figure untouched.
            if (StatisticOfCurrentVessel == null || !(BaseLib.AppManager.CommonInfo.Module_IsShip || BaseLib.AppManager.CommonInfo.Module_IsCompany)) return;
            StatisticOfCurrentVessel.CalculateRequsition();
        }

        public void CalculateInspectionStatistic()
        {
            if (StatisticOfCurrentVessel == null) return;
            StatisticOfCurrentVessel.CalculateInspectionOverdueAndNotify();
        }
    }
    public class MenuButtonViewModel : NotificationObject
    {
        #region Commands
        public Microsoft.Practices.Prism.Commands.DelegateCommand MonitorCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand ExportImportCommand { get; private set; }
        public Microsoft.Practices.Prism.Commands.DelegateCommand MultipleIECommand { get; private set; }
        #endregion

        #region Properties
        /// <summary>
        /// Each visibility is read live from the application info, so it changes on screen only
        /// when the matching property-changed event is raised.
        /// </summary>
        public System.Windows.Visibility CompanyPanel_Visibility { get { return BaseLib.AppManager.CommonInfo.Module_IsShip ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible; } }
        public System.Windows.Visibility MRV_Visibility { get { return BaseLib.AppManager.CommonInfo.Module_IsIndependent ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible; } }
        /// <summary>
        /// Visible only in the Company or Ship module with a current ship selected;
        /// CurrentShipChange raises it again after each ship change.
        /// </summary>
        public System.Windows.Visibility BtnExportImport_Visibility { get { return (BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company || BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Ship) && Shared.Module.CurrentShip != null ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; } }
        public System.Windows.Visibility BtnMultipleIE_Visibility { get { return ImportExport.Managers.ADE.AccessManager.IsMultiIE_available ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; } }
        public System.Windows.Visibility BtnMonitor_Visibility { get { return BaseLib.AppManager.CommonInfo.Module_IsTypeCompany ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; } }
        public BaseLib.CommonProgrammInfo.TypeCraft TypeCraft { get { return BaseLib.AppManager.CommonInfo.Craft; } }
        public ImportExport.ViewModels.LastIEPackageForCurrentShipViewModel LastIEPackageForCurrentShipVM { get; private set; }
        #endregion

        #region Menu tabs
        private ModuleTabName _SelectedTabName;
        public ModuleTabName SelectedTabName
        {
            get { return _SelectedTabName; }
            // The setter always notifies, but it saves user settings only when the value differs
            // from the stored one. So SetProjectTabAsRemember, which assigns the stored value
            // back, triggers no save.
            set
            {
                _SelectedTabName = value;
                RaisePropertyChanged(() => SelectedTabName);

                if (_SelectedTabName != ModuleSettings.UserSettings.MenuButtonPanel_SelectedTab)
                {
                    ModuleSettings.UserSettings.MenuButtonPanel_SelectedTab = _SelectedTabName;
                    ModuleSettings.UserSettings.CommonAppSettingsSave();
                }
            }
        }
        #endregion

        public string ModuleName { get; private set; }
        public string ProjectName { get; private set; }
        public string CompanyName { get { return BaseLib.AppManager.CommonInfo != null ? BaseLib.AppManager.CommonInfo.CompanyName : null; } }

        #region Children menu buttons
        public Shared.Vessels.VesselChoiceViewModel VesselChoiceVM { get; private set; }
        public PMSMenuButtonViewModel PMSMenuButtonVM { get; private set; }
        public EquipageMenuButtonViewModel EquipMenuButtonVM { get; private set; }
        public MRVMenuButtonViewModel MRVMenuButtonVM { get; private set; }
        public HSEQMenuButtonViewModel HSEQMenuButtonVM { get; private set; }
        #endregion

        #region ADE INfo
        public ImportExport.ViewModels.ADE.ADEInfoViewModel ADEInfoVM { get; private set; }
        #endregion

        #region Constructor
        /// <summary>
        /// onShowLoadingText and closeAplication are not used here directly; they are passed on,
        /// with the statistics and export callbacks, to the global import/export manager.
        /// </summary>
        public MenuButtonViewModel(Action<bool> onShowLoadingText, Action closeAplication)
        {
            LastIEPackageForCurrentShipVM = Module.LastIEPackageForCurrentShipVM;

            MonitorCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnMonitorCommand);
            MultipleIECommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnMultipleIECommand);
            ExportImportCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(OnExportImportCommand);

            VesselChoiceVM = new Shared.Vessels.VesselChoiceViewModel(true, true);
            // CurrentShipChange is attached both to the vessel picker and to the shared ship
            // manager, so either source of a ship change refreshes the export/import button.
            VesselChoiceVM.CurrentShip_Change += CurrentShipChange;
            Shared.CurrentShipManager.SetActionOnCurrentShipChanged(CurrentShipChange);
            Shared.CurrentShipManager.SetActionOnCurrentShipChanged(VesselChoiceVM.SetCurrentShip);

            // The import/export manager is given CalculateAllStatisticAfterImport and
            // AfterExportOnShip, so imports and exports started from it refresh the same
            // statistics as those started from this panel.
            ADEInfoVM =  ImportExport.Managers.GlobalIEManager.Initialize(onShowLoadingText, closeAplication, CalculateAllStatisticAfterImport, AfterExportOnShip);

            // PMSMenuButtonVM is created here; the import, export and journal handlers below reach
            // the vessel statistics through it.
            PMSMenuButtonVM = new PMSMenuButtonViewModel();
            EquipMenuButtonVM = new EquipageMenuButtonViewModel();
            MRVMenuButtonVM = new MRVMenuButtonViewModel();
            HSEQMenuButtonVM = new HSEQMenuButtonViewModel();
            FormatModuleName();
        }

        /// <summary>
        /// Runs after an import from the journal or the multiple import/export view: it starts the
        /// timed package check and then recalculates all statistics.
        /// </summary>
        private void UpdateAfterImport()
        {
            ImportExport.Managers.GlobalIEManager.ImportManager.OnCheckPackageForImportWithTimer(); //if saving is taking a long time, - timer try read ADE every few second
            CalculateAllStatisticAfterImport();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Both names start empty. ModuleName becomes null when the converter returns null or empty
        /// text. ProjectName uses only the first project and appends the version; for example, a
        /// converted name "P" and Version "2.5" give "P v.2.5".
        /// </summary>
        public void FormatModuleName()
        {
            ModuleName = string.Empty;
            ProjectName = string.Empty;

            //converter module
            object tryModuleName = new Resources.Validators.ModuleNameConverter().Convert(new object[] { BaseLib.AppManager.CommonInfo.Module, BaseLib.AppManager.CommonInfo.Craft }, null, null, null);
            ModuleName = (tryModuleName != null && !string.IsNullOrEmpty(tryModuleName.ToString())) ? tryModuleName.ToString() : null;

            if (BaseLib.AppManager.CommonInfo.Projects.Count() > 0)
            {
                ProjectName = new Resources.Validators.ProjectNameConverter().Convert(BaseLib.AppManager.CommonInfo.Projects[0], null, null, null).ToString();
                string version = "v." + BaseLib.AppManager.CommonInfo.Version;
                ProjectName = ProjectName + " " + version;
            }
        }

        public void SetProjectTabAsRemember()
        {
            SelectedTabName = ModuleSettings.UserSettings.MenuButtonPanel_SelectedTab;
        }

        private void CurrentShipChange()
        {
            RaisePropertyChanged(() => BtnExportImport_Visibility);
        }

        public void ADESettingsChanged()
        {
            RaisePropertyChanged(() => BtnMultipleIE_Visibility);
        }

        public void CurrentUserChange()
        {
            RaisePropertyChanged(() => BtnMultipleIE_Visibility);
            ImportExport.Managers.GlobalIEManager.OnUserChanged();
        }

        /// <summary>
        /// Recomputes every current-vessel statistic and the fleet inspection figures. In the
        /// Company module it also reloads the last package info; AfterExportOnShip covers the Ship
        /// module.
        /// </summary>
        private void CalculateAllStatisticAfterImport()
        {
            PMSMenuButtonVM.CurrentVesselStatisticVM.CalculateAllStatistic();
            PMSMenuButtonVM.CompanylStatisticVM.CalculateFleetInspectionStatistic();

            if (BaseLib.AppManager.CommonInfo.Module_IsCompany && Module.LastIEPackageForCurrentShipVM != null) Module.LastIEPackageForCurrentShipVM.Reload();

        }

        private void OnMonitorCommand()
        {
            // The monitor view gets a callback that sets SelectedTabName, so a tab chosen there is
            // also saved to user settings.
            ViewCreator.MonitorView_Show(new Action<ModuleTabName>((value) => { SelectedTabName = value; }));
        }

        private void OnMultipleIECommand()
        {
            ImportExport.ViewCreator.MultipleExportImportView_Show(UpdateAfterImport, true);
        }

        /// <summary>
        /// The journal's handlers are attached before the modal ShowDialog. After it closes, all
        /// statistics are recalculated whether or not anything was imported or exported.
        /// </summary>
        private void OnExportImportCommand()
        {
            ImportExport.PMS.Forms.EIJournalForm wndEIJournal = new ImportExport.PMS.Forms.EIJournalForm();
            wndEIJournal.CalculateWaitingEntitiesStatistic += PMSMenuButtonVM.CurrentVesselStatisticVM.CalculateWaitingEntitiesStatistic;
            wndEIJournal.AfterImportExecuted += UpdateAfterImport;
            // After an export, the ship-side package info is reloaded and the exporting ADE info
            // is cleared.
            wndEIJournal.AfterExportExecuted += new Action(() => { AfterExportOnShip(); ImportExport.Managers.GlobalIEManager.ExportManager.Exporting_ADEInfoVM.Clear(); }) ;

            wndEIJournal.ShowDialog();

            PMSMenuButtonVM.CurrentVesselStatisticVM.CalculateAllStatistic();
        }

        /// <summary>
        /// Static, because it reads only global state; it acts only in the Ship module and when a
        /// last-package view model exists.
        /// </summary>
        private static void AfterExportOnShip()
        {
            if (BaseLib.AppManager.CommonInfo.Module_IsShip && Module.LastIEPackageForCurrentShipVM != null) Module.LastIEPackageForCurrentShipVM.Reload();
        }

        #endregion
    }
}
