/*
 * Backs the main window's menu: each menu command opens a dialog or view from the PMS, crew, MRV,
 * HSEQ or import/export modules. Most visibility properties have no backing field and are
 * recomputed on every read from the current user's access rights and the program's module type.
 * Bindings only refresh them when a change notification is raised, so CurrentUserChange,
 * DBStateChanged, SetWorkStoppedValue and the ship-change callback raise the relevant names. The
 * host passes the database state in through DBStateChanged. This object in turn hands
 * MenuButtonViewModel two callbacks: one toggles the loading panel and one closes the application.
 */
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using UIMessager;
using UIMessager.Services;
using Message = UIMessager.Services.Message;
using BaseLib;
using Resources;
using ImportExport;
using ImportExport.Managers;
using ImportExport.Managers.ADE;
using DBSettings;
using DBSettings.Services;
using DBSettings.ViewModels;
using Shared;
using Shared.User;
using Shared.User.Forms;
using Shared.Vessel;
using PMSModule;
using PMSModule.ViewModels;
using PMSModule.ViewModels.MainForm;
using PMSModule.Forms;
using PMSModule.Forms.Fleet.Directories;
using PMSModule.Forms.SpareLibrary;
using PMSModule.Forms.FileLibrary;
using PMSModule.Forms.Templates;
using EQUIPAGEModule;
using EQUIPAGEModule.UI;
using HSEQModule;
using BaseApplicationClasses;
using BaseApplicationClasses.Helpers;
using Resources.Properties;

namespace PMS.ViewModels
{
    class MainWindowViewModel : NotificationObject
    {
        #region Команды

        /// <summary>
        /// Each command is created in InitializeVM and bound to a private handler of similar name.
        /// None has a CanExecute predicate, so availability is controlled only through the matching
        /// visibility properties.
        /// </summary>
        public DelegateCommand Menu_FleetRanksCommand { get; private set; }
        public DelegateCommand Menu_CompanyRanksCommand { get; private set; }
        public DelegateCommand Menu_CompanyPersonalCommand { get; private set; }
        public DelegateCommand Menu_PortsCommand { get; private set; }
        public DelegateCommand Menu_FuelTypesCommand { get; private set; }

        public DelegateCommand Menu_VesselManageCommand { get; private set; }

        public DelegateCommand Menu_PartitionsCommand { get; private set; }
        public DelegateCommand Menu_FleetPersonalCommand { get; private set; }
        public DelegateCommand Menu_JobTypesCommand { get; private set; }
        public DelegateCommand Menu_CounterTypesCommand { get; private set; }
        public DelegateCommand Menu_TemplateEditorCommand { get; private set; }
        public DelegateCommand Menu_SpareLibraryCommand { get; private set; }
        public DelegateCommand Menu_FileLibraryCommand { get; private set; }

        public DelegateCommand Menu_UserManagementCommand { get; private set; }

        public DelegateCommand Menu_CompanySettingsCommand { get; private set; }
        public DelegateCommand Menu_DepartmentsCommand { get; private set; }
        public DelegateCommand Menu_TypesCommand { get; private set; }
        public DelegateCommand Menu_DestinationsCommand { get; private set; }
        public DelegateCommand Menu_SpareManufacturerCatalogsCommand { get; private set; }
        public DelegateCommand Menu_CompanySettingsForStatisticsCommand { get; private set; }

        public DelegateCommand Menu_ADESettingsCommand { get; private set; }
        public DelegateCommand Menu_UploadPackagesFromFolderCommand { get; private set; }

        public DelegateCommand Menu_Company1CCommand { get; private set; }
        public DelegateCommand Menu_CheckProgramUpdatesCommand { get; private set; }
        public DelegateCommand Menu_ProgramUpdateSettingsCommand { get; private set; }
        public DelegateCommand Menu_OpenProgramUpdatesCommand { get; private set; }
        public DelegateCommand Menu_StopProgramCommand { get; private set; }
        public DelegateCommand Menu_ContinueProgramCommand { get; private set; }
        public DelegateCommand Menu_RecoverShipDBCommand { get; private set; }


        #endregion
        #region Команды из приложения HSEQ

        public DelegateCommand Menu_InspectorsCommand { get; private set; }
        public DelegateCommand Menu_FleetInspectionNamesCommand { get; private set; }
        public DelegateCommand Menu_CompanyInspectionNamesCommand { get; private set; }


        #endregion
        #region Видимость

        /// <summary>
        /// Net effect: hidden when there is no user access or information books are not modifiable.
        /// It is also hidden when the module is Independent and DisallowMRV is set. For example,
        /// with an Independent module, modifiable books and DisallowMRV false, the inner condition
        /// is false and the menu is Visible.
        /// </summary>
        public Visibility MenuDirectories_Visibility { get { return !(Shared.Module.UserAccess == null || !Shared.Module.UserAccess.IsInformationBooks_modifiable || (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Independent && (AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Independent || AppManager.CommonInfo.DisallowMRV)))
    ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuCompanyDirectories_Visibility { get { return !(Shared.Module.UserAccess == null || !Shared.Module.UserAccess.IsCompanyDirectories_manage) ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuCompanyDirectoriesReq_Visibility { get { return !(Shared.Module.UserAccess == null || !Shared.Module.UserAccess.IsCompanyDirectoriesReq_manage) ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuFleetDirectories_Visibility { get { return !(Shared.Module.UserAccess == null || !Shared.Module.UserAccess.IsFleetDirectories_manage) ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuVesselDirectories_Visibility { get { return !(Shared.Module.UserAccess == null || !Shared.Module.UserAccess.IsVesselDirectories_manage) ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Visible only for a non-null, non-sysadmin user in a company-type module. A system
        /// administrator never sees vessel management here.
        /// </summary>
        public Visibility MenuVesselManage_Visibility { get { return !(Shared.Module.UserAccess == null || (Shared.Module.UserAccess.IsSysAdmin || !AppManager.CommonInfo.Module_IsTypeCompany)) ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Visible only for a non-sysadmin user when the module is Fleet. The next property applies
        /// the same rule for the Ship module.
        /// </summary>
        public Visibility MenuFleetPersonal_Visibility { get { return !(Shared.Module.UserAccess == null || (Shared.Module.UserAccess.IsSysAdmin || AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Fleet)) ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuVesselPersonalAtFleet_Visibility { get { return !(Shared.Module.UserAccess == null || (Shared.Module.UserAccess.IsSysAdmin || AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Ship)) ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Hidden for a system administrator. MenuButton_Visibility below uses the identical
        /// condition.
        /// </summary>
        public Visibility MenuEditors_Visibility { get { return !(Shared.Module.UserAccess == null || (Shared.Module.UserAccess.IsSysAdmin)) ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuTemplateEditor_Visibility { get { return !(Shared.Module.UserAccess == null || !Shared.Module.UserAccess.IsTemplateEditor_manage) ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuUserManagement_Visibility { get { return !(Shared.Module.UserAccess == null || !Shared.Module.UserAccess.IsUsers_managed) ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Reads AccessManager rather than Shared.Module.UserAccess, so no null check on the user
        /// is made here. The upload item is refreshed again after ADE settings are edited.
        /// </summary>
        public Visibility MenuADESettings_Visibility { get { return AccessManager.IsAllAdeSettings_manage ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuUploadPackagesFromFolder_Visibility { get { return AccessManager.IsExportToServer_available ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Queries the update service on each read. The value is never re-raised in this class, so
        /// the binding keeps its first value.
        /// </summary>
        public Visibility MenuProgramUpdate_Visibility { get { return UpdateProgramHelper.IsServiceInstalled() ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Both Stop and Continue need _DBVersionIsActual, which stays false until
        /// DBStateChanged(true). When it is true, exactly one of the two is Visible, depending on
        /// whether work is currently stopped.
        /// </summary>
        public Visibility MenuStopProgram_Visibility { get { return _DBVersionIsActual && !DatabaseBlockManager.IsWorkStopped() ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuContinueProgram_Visibility { get { return _DBVersionIsActual && DatabaseBlockManager.IsWorkStopped() ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Company module: needs import/export access and a local connection. Ship module: needs a
        /// local connection and a successful SQL Server connection test, run on every read. Any
        /// other module: always Collapsed.
        /// </summary>
        public Visibility MenuRecoverShipDB_Visibility { get { return AppManager.CommonInfo.Module_IsCompany ? (Shared.Module.UserAccess != null && Shared.Module.UserAccess.IsExportImport_available && SavedConnectionSettings.IsLocalConnection() ? Visibility.Visible : Visibility.Collapsed)
    : (AppManager.CommonInfo.Module_IsShip ? (SavedConnectionSettings.IsLocalConnection() && SQLServerManager.TestConnection() ? Visibility.Visible : Visibility.Collapsed) : Visibility.Collapsed); } }
        /// <summary>
        /// Shown once the analyzer has produced updater info with a non-null updated state. It is
        /// re-raised from both CurrentUserChange and DBStateChanged.
        /// </summary>
        public Visibility MenuUpdateDB_Visibility { get { return Analyzer.DBUpdaterInfo != null && Analyzer.DBUpdaterInfo.DBUpdatedState != null ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuButton_Visibility { get { return !(Shared.Module.UserAccess == null || (Shared.Module.UserAccess.IsSysAdmin)) ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuStatisticSettings_Visibility { get { return !(Shared.Module.UserAccess == null || !(Shared.Module.UserAccess.IsInformationBooks_modifiable && Shared.Module.UserAccess.IsFleetDirectories_manage)) ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuCompanySettings_Visibility { get { return !(Shared.Module.UserAccess == null || !(Shared.Module.UserAccess.IsInformationBooks_modifiable && Shared.Module.UserAccess.IsFleetDirectories_manage)) ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Requires all three: a user, the IsAdmin flag and fleet directory management.
        /// </summary>
        public Visibility Menu1C_Visibility { get { return !(Shared.Module.UserAccess == null || !Shared.Module.UserAccess.IsAdmin || !Shared.Module.UserAccess.IsFleetDirectories_manage) ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// The MRV menu is hidden in the Fleet module. The fuel types variant below is also hidden
        /// in the Independent module.
        /// </summary>
        public Visibility MenuMRV_Visibility { get { return !(Shared.Module.UserAccess == null || AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Fleet || AppManager.CommonInfo.DisallowMRV) ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuMRVFuelTypes_Visibility { get { return !(Shared.Module.UserAccess == null || AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Fleet || AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Independent || AppManager.CommonInfo.DisallowMRV) ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Derived from other visibility properties. The separator shows only when the MRV menu is
        /// visible and at least one of fleet personnel, vessel management or fleet directories is
        /// visible. For example, MRV Visible with only vessel management Visible gives Visible.
        /// </summary>
        public Visibility MenuSeparatorMRV_Visibility { get { return !(MenuMRV_Visibility != Visibility.Visible || (MenuFleetPersonal_Visibility != Visibility.Visible && MenuVesselManage_Visibility != Visibility.Visible && MenuFleetDirectories_Visibility != Visibility.Visible))
    ? Visibility.Visible : Visibility.Collapsed; } }
        /// <summary>
        /// Inspectors appear in every module except Independent. The broader HSEQ menu on the next
        /// line appears only in the Company module, and both are hidden when DisallowHSEQ is set.
        /// </summary>
        public Visibility MenuHSEQInspectors_Visibility { get { return !(Shared.Module.UserAccess == null || AppManager.CommonInfo.Module_IsIndependent || AppManager.CommonInfo.DisallowHSEQ) ? Visibility.Visible : Visibility.Collapsed; } }
        public Visibility MenuHSEQ_Visibility { get { return !(Shared.Module.UserAccess == null || AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Company || AppManager.CommonInfo.DisallowHSEQ) ? Visibility.Visible : Visibility.Collapsed; } }

        /// <summary>
        /// Company and Fleet modules show the fleet-directories caption; every other module gets
        /// the generic directories caption.
        /// </summary>
        public string MenuFleetDirectories_Name { get { return (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company || AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Fleet) ? ResourcesReplaced.txtMenuFleetDirectories : ResourcesMainW.txtMenuDirectories; } }
        public string MenuRankForFleet_Name { get { return (AppManager.CommonInfo.Module_IsTypeCompany) ? PMS.Properties.Resources.txtRankListForFleet : EQUIPAGEModule.Properties.Resources.txtRankList; } }

        #endregion

        /// <summary>
        /// Set only by DBStateChanged. It gates the Stop/Continue program items so they cannot be
        /// used before the database version has been confirmed.
        /// </summary>
        private bool _DBVersionIsActual;

        #region Видимость

        private Visibility _LoadingPanel_Visibility;
        /// <summary>
        /// Toggled only through OnShowLoadingText, which MenuButtonViewModel calls. The setter
        /// raises the change itself because, unlike the menu properties, this one has stored state.
        /// </summary>
        public Visibility LoadingPanel_Visibility { 
            get { return _LoadingPanel_Visibility; }
            private set
            { 
                _LoadingPanel_Visibility = value;
                RaisePropertyChanged(() => LoadingPanel_Visibility); 
            } 
        }
        #endregion

        #region Модели представления

        /// <summary>
        /// Created in InitializeVM, after the commands. It receives the loading-panel and
        /// close-application callbacks, and it is told about user and ADE-setting changes from
        /// here.
        /// </summary>
        public MenuButtonViewModel MenuButtonVM { get; set; }

        public DBUpdaterInfoViewModel DBUpdaterInfoVM { get; private set; }

        #endregion

        #region Конструктор и методы

        public MainWindowViewModel()
        {
            InitializeVM();
        }

        private void InitializeVM()
        {
            // Goes through the property setter, so the panel starts collapsed and a change
            // notification is raised even before any view is bound.
            LoadingPanel_Visibility = Visibility.Collapsed;

            Menu_FleetRanksCommand = new DelegateCommand(OnMenuFleetRanksCommand);
            Menu_CompanyRanksCommand = new DelegateCommand(OnMenuCompanyRanksCommand);
            Menu_CompanyPersonalCommand = new DelegateCommand(OnMenuCompanyPersonalCommand);
            Menu_PortsCommand = new DelegateCommand(OnMenuPortsCommand);
            Menu_FuelTypesCommand = new DelegateCommand(OnMenuFuelTypesCommand);
            Menu_VesselManageCommand = new DelegateCommand(OnMenuVesselManageCommand);
            Menu_PartitionsCommand = new DelegateCommand(OnMenuPartitionsCommand);
            Menu_FleetPersonalCommand = new DelegateCommand(OnMenuFleetPersonalCommand);
            Menu_JobTypesCommand = new DelegateCommand(OnMenuJobTypesCommand);
            Menu_CounterTypesCommand = new DelegateCommand(OnMenuCounterTypesCommand);
            Menu_TemplateEditorCommand = new DelegateCommand(OnTemplateEditorCommand);
            Menu_SpareLibraryCommand = new DelegateCommand(OnSpareLibraryCommand);
            Menu_FileLibraryCommand = new DelegateCommand(OnFileLibraryCommand);
            Menu_UserManagementCommand = new DelegateCommand(OnUserManagementCommand);
            Menu_CompanySettingsCommand = new DelegateCommand(OnCompanySettingsCommand);
            Menu_DepartmentsCommand = new DelegateCommand(OnMenuDepartmentsCommand);
            Menu_TypesCommand = new DelegateCommand(OnMenuTypesCommand);
            Menu_DestinationsCommand = new DelegateCommand(OnMenuDestinationsCommand);
            Menu_SpareManufacturerCatalogsCommand = new DelegateCommand(OnMenuSpareManufacturerCatalogsCommand);
            Menu_CompanySettingsForStatisticsCommand = new DelegateCommand(OnMenuCompanySettingsForStatisticsCommand);
            Menu_ADESettingsCommand = new DelegateCommand(OnADESettingsCommand);
            Menu_UploadPackagesFromFolderCommand = new DelegateCommand(OnUploadPackagesFromFolderCommand);
            Menu_Company1CCommand = new DelegateCommand(OnMenuCompany1CCommand);
            Menu_CheckProgramUpdatesCommand = new DelegateCommand(OnMenuCheckProgramUpdatesCommand);
            Menu_ProgramUpdateSettingsCommand = new DelegateCommand(OnMenuProgramUpdateSettingsCommand);
            Menu_OpenProgramUpdatesCommand = new DelegateCommand(OnMenuOpenProgramUpdateCommand);
            Menu_StopProgramCommand = new DelegateCommand(OnMenuStopProgramCommand);
            Menu_ContinueProgramCommand = new DelegateCommand(OnMenuContinueProgramCommand);
            Menu_RecoverShipDBCommand = new DelegateCommand(OnMenuRecoverShipDBCommand);

            Menu_InspectorsCommand = new DelegateCommand(OnMenuInspectorsCommand);
            Menu_FleetInspectionNamesCommand = new DelegateCommand(OnMenuFleetInspectionNamesCommand);
            Menu_CompanyInspectionNamesCommand = new DelegateCommand(OnMenuCompanyInspectionNamesCommand);

            // Registers a callback that the ship manager invokes when the current ship changes.
            // Only vessel directory visibility is refreshed in response.
            CurrentShipManager.SetActionOnCurrentShipChanged(CurrentShipChange);

            // Built after the commands because it captures OnShowLoadingText and CloseAplication
            // from this instance.
            MenuButtonVM = new MenuButtonViewModel(OnShowLoadingText, CloseAplication);

            DBUpdaterInfoVM = new DBUpdaterInfoViewModel();
        }

        /// <summary>
        /// Called when the logged-in user changes. The menu button model is updated first, then
        /// every access-dependent visibility is re-raised so bindings re-read the new
        /// Shared.Module.UserAccess. Plan statistics for the current vessel are recalculated last.
        /// Stop/Continue visibility is refreshed through DBStateChanged instead.
        /// </summary>
        public void CurrentUserChange()
        {
            MenuButtonVM.CurrentUserChange();
            RaisePropertyChanged(() => MenuDirectories_Visibility);
            RaisePropertyChanged(() => MenuCompanyDirectories_Visibility);
            RaisePropertyChanged(() => MenuCompanyDirectoriesReq_Visibility);
            RaisePropertyChanged(() => MenuFleetDirectories_Visibility);
            RaisePropertyChanged(() => MenuVesselDirectories_Visibility);
            RaisePropertyChanged(() => MenuVesselManage_Visibility);
            RaisePropertyChanged(() => MenuFleetPersonal_Visibility);
            RaisePropertyChanged(() => MenuVesselPersonalAtFleet_Visibility);
            RaisePropertyChanged(() => MenuEditors_Visibility);
            RaisePropertyChanged(() => MenuTemplateEditor_Visibility);
            RaisePropertyChanged(() => MenuUserManagement_Visibility);
            RaisePropertyChanged(() => MenuStatisticSettings_Visibility);
            RaisePropertyChanged(() => MenuADESettings_Visibility);
            RaisePropertyChanged(() => MenuUploadPackagesFromFolder_Visibility);
            RaisePropertyChanged(() => MenuMRV_Visibility);
            RaisePropertyChanged(() => MenuMRVFuelTypes_Visibility);
            RaisePropertyChanged(() => MenuSeparatorMRV_Visibility);
            RaisePropertyChanged(() => Menu1C_Visibility);
            RaisePropertyChanged(() => MenuButton_Visibility);
            RaisePropertyChanged(() => MenuCompanySettings_Visibility);
            RaisePropertyChanged(() => MenuRecoverShipDB_Visibility);
            RaisePropertyChanged(() => MenuHSEQ_Visibility);
            RaisePropertyChanged(() => MenuHSEQInspectors_Visibility);

            RaisePropertyChanged(() => MenuUpdateDB_Visibility);


            // Runs after the menu refresh, so the visible menu already matches the new user while
            // statistics are computed.
            PMSModule.Module.CurrentVesselStatisticVM.CalculatePlanStatistic();
        }

        private void CurrentShipChange()
        {
            RaisePropertyChanged(() => MenuVesselDirectories_Visibility);
        }

        /// <summary>
        /// Hands the analyzer three delegates: clearing company settings, confirming when an upload
        /// or download is in progress, and reporting a database change.
        /// </summary>
        public void AnalizeDBState()
        {
            Analyzer.AnalyzeAll(PMSCompanySetting.ClearSettings, GlobalIEManager.ConfirmIfUploadingOrDownloadingIsRunning, GlobalIEManager.DatabaseChanged);
        }

        //Методы из приложения HSEQ
        private void OnMenuInspectorsCommand()
        {
            HSEQModule.ViewCreator.InspectorsView_Show();
        }

        private void OnMenuFleetInspectionNamesCommand()
        {
            HSEQModule.ViewCreator.FleetInspectionNamesView_Show();
        }

        private void OnMenuCompanyInspectionNamesCommand()
        {
            HSEQModule.ViewCreator.CompanyInspectionNamesView_Show();
        }

        private void OnMenuFleetRanksCommand()
        {
            EQUIPAGEModule.ViewCreator.RankResponsibleShipForm_Show();
        }

        private void OnMenuCompanyRanksCommand()
        {
            EQUIPAGEModule.ViewCreator.RankOfficeForm_Show();
        }

        private void OnMenuCompanyPersonalCommand()
        {
            EQUIPAGEModule.ViewCreator.OfficePersonalForm_Show();
        }

        private void OnMenuDepartmentsCommand()
        {
            PMSModule.ViewCreator.DepartmentsView_Show();
        }

        private void OnMenuTypesCommand()
        {
            PMSModule.ViewCreator.TypesView_Show();
        }

        private void OnMenuDestinationsCommand()
        {
            PMSModule.ViewCreator.DestinationsView_Show();
        }

        private void OnMenuSpareManufacturerCatalogsCommand()
        {
            PMSModule.ViewCreator.SpareManufacturerCatalogsView_Show();
        }

        private void OnMenuCompanySettingsForStatisticsCommand()
        {
            PMSModule.ViewCreator.SettingsForStatisticsView_Show();
        }

        private void OnMenuCompany1CCommand()
        {
            PMSModule.ViewCreator.Exchange1CView_Show();
        }

        /// <summary>
        /// ReloadVessels runs even when the form failed to load and was never shown, so the current
        /// ship and ship list are reloaded in either case.
        /// </summary>
        private void OnMenuVesselManageCommand()
        {
            var frm = new VesselsForm();
            if (frm.WasLoadedSuccessfully) frm.ShowDialog();
            ReloadVessels();
        }

        private void OnMenuPartitionsCommand()
        {
            var frm = new PartitionForm();
            frm.ShowDialog();
        }

        private void OnMenuJobTypesCommand()
        {
            var frmJobType = new JobTypesForm();
            frmJobType.ShowDialog();
        }

        private void OnMenuCounterTypesCommand()
        {
            var frmCounterTypes = new CounterTypesForm();
            frmCounterTypes.ShowDialog();
        }


        private void OnMenuFleetPersonalCommand()
        {
            EQUIPAGEModule.ViewCreator.CrewForm_Show(PersonMode.ForVessel, PMSModule.Module.CheckStatusDate, PMSModule.Module.UseLastExportDate);
        }

        /// <summary>
        /// The main window is hidden for the whole modal session and restored after ShowDialog
        /// returns, because ShowDialog blocks until the editor closes.
        /// </summary>
        private void OnTemplateEditorCommand()
        {
            var templatesForm = new TemplateEditorForm();
            AppMain.HideMainWindow();
            templatesForm.ShowDialog();
            AppMain.ShowHiddenMainWindow();
            //после этого достаточно пересчитать только мениклтуру, т.к. содержимое списков не могло ром измениться
            PMSModule.Module.CurrentVesselStatisticVM.CalculateStoreStatistic();
            // Company-wide store statistics exist only in the Fleet module, so they are
            // recalculated only there. The current vessel's statistics are recalculated in every
            // module.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Fleet)
                PMSModule.Module.CompanylStatisticVM.CalculateStoreStatistic();
        }

        /// <summary>
        /// Same hide, modal show, restore sequence as the template editor, but no statistics are
        /// recalculated afterwards.
        /// </summary>
        private void OnSpareLibraryCommand()
        {
            var sparesLibraryForm = new SpareLibraryForm(SpareLibraryForm.SpareLibPanelMode.Normal, false, SpareLibTabsType.None);
            AppMain.HideMainWindow();
            sparesLibraryForm.ShowDialog();
            AppMain.ShowHiddenMainWindow();
        }

        private void OnFileLibraryCommand()
        {
            var filesLibraryForm = new FileLibraryForm(FileLibraryForm.FileLibPanelMode.Normal, false, FileLibTabsType.None);
            AppMain.HideMainWindow();
            filesLibraryForm.ShowDialog();
            AppMain.ShowHiddenMainWindow();
        }

        private void OnUserManagementCommand()
        {
            var userManagementForm = new UsersForm();
            userManagementForm.ShowDialog();
        }

        private void OnMenuPortsCommand()
        {
            MRVModule.ViewCreator.PortDirectory_Show();
        }

        private void OnMenuFuelTypesCommand()
        {
            MRVModule.ViewCreator.FuelTypeDirectory_Show();
        }

        private void OnCompanySettingsCommand()
        {
            // Passes the shared current-vessel statistics model so the settings view can work with
            // the same instance the main window uses.
            PMSModule.ViewCreator.CompanySettingsView_Show(PMSModule.Module.CurrentVesselStatisticVM);
        }

        /// <summary>
        /// A system administrator gets a separate settings view with no callback. An
        /// administrator's view receives a callback run after a change, which updates the menu
        /// button model and re-reads whether uploading packages from a folder is available.
        /// </summary>
        private void OnADESettingsCommand()
        {
            if (Shared.Module.UserAccess != null && Shared.Module.UserAccess.IsSysAdmin)
                ImportExport.ViewCreator.ADESettingsViewForSysAdmin_Show();
            else
                ImportExport.ViewCreator.ADESettingsViewForAdmin_Show(()=> 
                { 
                    MenuButtonVM.ADESettingsChanged(); 
                    RaisePropertyChanged(() => MenuUploadPackagesFromFolder_Visibility); 
                });
        }

        private void OnUploadPackagesFromFolderCommand()
        {
            ImportExport.ViewCreator.UploadPackageFromFolderView_Show();
        }

        private void OnMenuCheckProgramUpdatesCommand()
        {
            // The predicate is evaluated by the update form. It returns true only while no
            // asynchronous import/export action is running.
            AppMain.CurrentApp.ShowUpdateProgramFormInMainWindow(()=> { return !GlobalIEManager.AsyncActionIsRunning(); });
        }

        private void OnMenuProgramUpdateSettingsCommand()
        {
            AppMain.CurrentApp.ShowUpdateProgramSettings();
        }

        private void OnMenuOpenProgramUpdateCommand()
        {
            UpdateProgramHelper.OpenFolderForUpdates();
        }

        /// <summary>
        /// Refuses with an information message while an import/export action is running. Otherwise
        /// it asks for confirmation, and only a Yes answer stops work.
        /// </summary>
        private void OnMenuStopProgramCommand()
        {
            if (GlobalIEManager.AsyncActionIsRunning())
            {
                Message.MsgInformation.Show(DBSettings.Properties.Resources.mCantStopWork);
                return;
            }
            if (Message.MsgConfirm.Show(DBSettings.Properties.Resources.mConfirmStopWorking) == MessageBoxResult.Yes)
                SetWorkStoppedValue(true);
        }

        /// <summary>
        /// Unlike stopping, continuing does not check for running import/export actions; it needs
        /// only confirmation.
        /// </summary>
        private void OnMenuContinueProgramCommand()
        {
            if (Message.MsgConfirm.Show(DBSettings.Properties.Resources.mConfirmContinueWorking) == MessageBoxResult.Yes)
                SetWorkStoppedValue(false);
        }

        /// <summary>
        /// Menu visibility and the analysis are refreshed only when the block manager reports that
        /// the value was stored. If it returns false, the Stop/Continue items keep their current
        /// state. The analysis is run without any of the callbacks passed by AnalizeDBState.
        /// </summary>
        private void SetWorkStoppedValue(bool value)
        {
            if (DatabaseBlockManager.SetIsWorkStoppedValue(value))
            {
                RaisePropertyChanged(() => MenuStopProgram_Visibility);
                RaisePropertyChanged(() => MenuContinueProgram_Visibility);
                Analyzer.AnalyzeAll(null, null, null);//т.к. не только SetIsWorkStoppedValue лочит разделы
            }
        }

        /// <summary>
        /// The host reports whether the database state is acceptable. Storing the flag and
        /// re-raising these three properties is all that is needed, because their getters read it
        /// live. For example, stateIsOk false collapses both Stop and Continue.
        /// </summary>
        public void DBStateChanged(bool stateIsOk)
        {
            _DBVersionIsActual = stateIsOk;

            RaisePropertyChanged(() => MenuStopProgram_Visibility);
            RaisePropertyChanged(() => MenuContinueProgram_Visibility);
            RaisePropertyChanged(() => MenuUpdateDB_Visibility);
        }

        /// <summary>
        /// The company module opens the general recovering view. Otherwise the ship view receives
        /// the recovery operations, the main window's content-hiding action and the block check as
        /// delegates.
        /// </summary>
        private void OnMenuRecoverShipDBCommand()
        {
            if (AppManager.CommonInfo.Module_IsCompany)
                ImportExport.ViewCreator.RecoveringView_Show();
            else
            {
                // The cast requires the application's main window to be a MainWindow; any other
                // window type throws InvalidCastException here.
                ImportExport.ViewCreator.ShipRecoveringView_Show(RecoverManager.CheckIfHasDB, RecoverManager.RestoreDB, RecoverManager.CreateDB, RecoverManager.UpdateDB, ((MainWindow)AppMain.CurrentApp.MainWindow).HideContent, DatabaseBlockManager.IsBlockedBySomeOperation);
            }
        }

        #endregion

        #region Прочие методы

        /// <summary>
        /// Reloads the current ship first, then the selection list, so the list is rebuilt after
        /// the current ship is known. The null check covers calls made before MenuButtonVM exists.
        /// </summary>
        private void ReloadVessels()
        {
            CurrentShipManager.ReloadCurrentShip();

            if (MenuButtonVM != null)
            {
                MenuButtonVM.VesselChoiceVM.ReloadShipList();
            }
        }

        /// <summary>
        /// Callback given to MenuButtonViewModel: true shows the loading panel and false collapses
        /// it.
        /// </summary>
        private void OnShowLoadingText(bool show)
        {
            LoadingPanel_Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Callback given to MenuButtonViewModel. It does nothing when there is no running WPF
        /// application.
        /// </summary>
        private void CloseAplication()
        {
            if (Application.Current != null)
            {
                // BeginInvoke queues the close on the UI dispatcher and returns at once, so the
                // callback can be called from any thread and the window closes only after the
                // current work on the UI thread finishes.
                Application.Current.Dispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.Normal, 
                        new System.Threading.ThreadStart(delegate {
                        // Requires the main window to derive from MainWindowBase; otherwise the
                        // cast throws on the dispatcher thread.
                        var mainWindowForm = (MainWindowBase)Application.Current.MainWindow;
                        mainWindowForm.CloseWindow();
                }    ));  
            }
        }

        #endregion
    }
}
