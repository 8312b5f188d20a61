/*
 * A WPF panel that lists the export or import packages of the current ship for a chosen date
 * period. It offers export, import, re-import and import-from-folder actions, plus View and
 * Download commands on the selected package. The list reloads only while IsLoadingMode is true:
 * setting that property calls Load, and so does each period change. Load refreshes the last-info
 * panel, raises ExportImportExecute, and rebuilds the grid while keeping the selection. Command
 * bindings are added when the panel loads and cleared when it unloads. After a dialog finishes,
 * the list is reloaded and the matching callback is raised.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.ComponentModel;

using BaseLib;
using DBServices;
using DBServices.UsualEntity;
using BaseLib.AdditionalTypes;
using UIMessager.Services;
using UIMessager.Services.Message;
using UIMessager.Forms;
using Shared;
using ImportExport.Services;
using ImportExport.Managers.ADE;
using ImportExport.ViewModels;
using Shared.Services;
using ModuleSettings = ImportExport.Services.ModuleSettings;

namespace ImportExport.PMS.Panels
{
    /// <summary>
    /// Interaction logic for EIJournalPanel.xaml
    /// </summary>
    public partial class EIJournalPanel : UserControl
    {
        /// <summary>
        /// Defaults to true. It decides which packages GetPackages returns, which columns and menu
        /// items show, and which browsing view View opens.
        /// </summary>
        public static DependencyProperty IsExportProperty;
        public bool IsExport
        {
            get { return (bool)GetValue(IsExportProperty); }
            set { SetValue(IsExportProperty, value); }
        }

        /// <summary>
        /// Defaults to false. Each change runs Load through IsLoadingModeProperty_OnChanged.
        /// Setting it to false does not clear the list that is already loaded.
        /// </summary>
        public static DependencyProperty IsLoadingModeProperty;
        public bool IsLoadingMode
        {
            get { return (bool)GetValue(IsLoadingModeProperty); }
            set { SetValue(IsLoadingModeProperty, value); }
        }

        /// <summary>
        /// Backed by the grid's ItemsSource, so it is null until the first successful load.
        /// </summary>
        private ObservableCollection<ExportImportPackage> PackageList
        {
            get { return (ObservableCollection<ExportImportPackage>)GridOfPackages.ItemsSource; }
            set { GridOfPackages.ItemsSource = value; }
        }

        public static DependencyProperty SelectedPackageProperty;
        /// <summary>
        /// Both commands are disabled while this is null, and Select sets it to null when the old
        /// package is not in the reloaded list.
        /// </summary>
        public ExportImportPackage SelectedPackage
        {
            get { return (ExportImportPackage)GetValue(SelectedPackageProperty); }
            set { SetValue(SelectedPackageProperty, value); }
        }

        public static DependencyProperty IsImportFromFolder_AvailableProperty;
        /// <summary>
        /// Defaults to true, then is recomputed by ShowElementsByAccessAndMode.
        /// </summary>
        public bool IsImportFromFolder_Available
        {
            get { return (bool)GetValue(IsImportFromFolder_AvailableProperty); }
            set { SetValue(IsImportFromFolder_AvailableProperty, value); }
        }

        /// <summary>
        /// LoadPackages reads DateFrom.Value and DateTo.Value. If either date is unset this throws,
        /// and the general catch shows it as a loading error.
        /// </summary>
        private Period CurrentPeriod { get { return this.periodPanel.Period; } }

        /* Event */
        public Action ExportImportExecute;
        /// <summary>
        /// Raised after the list has been reloaded following an import dialog, or after a folder
        /// import.
        /// </summary>
        public Action AfterImportExecuted;
        /// <summary>
        /// Raised only when the module runs on a ship, before the reload that follows an export.
        /// </summary>
        public Action AfterExportExecuted;


        /* Init */
        public EIJournalPanel()
        {
            InitializeComponent();

            // Skipped in the designer. The handler is attached before SetPeriod, so any
            // period-change notification reaches Load, and Load does nothing until IsLoadingMode
            // is true.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                periodPanel.Period.PeriodChanged += new Period.PeriodChangedHandler(Period_PeriodChanged);
                periodPanel.Period.SetPeriod(-ModuleSettings.JournalPeriodMounth);
            }
        }

        /// <summary>
        /// Registers the dependency properties with these defaults: IsExport true, IsLoadingMode
        /// false with a change callback, SelectedPackage null, and IsImportFromFolder_Available
        /// true.
        /// </summary>
        static EIJournalPanel()
        {
            FrameworkPropertyMetadata The_PropertyMetadata = new FrameworkPropertyMetadata(true);
            IsExportProperty = DependencyProperty.Register(
                "IsExport",
                typeof(bool),
                typeof(EIJournalPanel),
                The_PropertyMetadata);

            FrameworkPropertyMetadata IsLoadingModeProperty_PropertyMetadata = new FrameworkPropertyMetadata(false, new PropertyChangedCallback(IsLoadingModeProperty_OnChanged));
            IsLoadingModeProperty = DependencyProperty.Register(
                "IsLoadingMode",
                typeof(bool),
                typeof(EIJournalPanel),
                IsLoadingModeProperty_PropertyMetadata);

            FrameworkPropertyMetadata SelectedPackageProperty_PropertyMetadata = new FrameworkPropertyMetadata(null);
            SelectedPackageProperty = DependencyProperty.Register(
                "SelectedPackage",
                typeof(ExportImportPackage),
                typeof(EIJournalPanel),
                SelectedPackageProperty_PropertyMetadata);

            FrameworkPropertyMetadata IsImportFromFolder_AvailableProperty_PropertyMetadata = new FrameworkPropertyMetadata(true);
            IsImportFromFolder_AvailableProperty = DependencyProperty.Register(
                "IsImportFromFolder_Available",
                typeof(bool),
                typeof(EIJournalPanel),
                IsImportFromFolder_AvailableProperty_PropertyMetadata);
        }

        /* Events */
        // On Loaded
        private void EIJournalP_Loaded(object sender, RoutedEventArgs e)
        {           
            // Bindings are added on each Loaded and removed on Unloaded, so loading and unloading
            // the panel repeatedly never leaves duplicate handlers.
            InitializeCommands();
            if (!System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                ShowElementsByAccessAndMode();
            }
        }

        // On Unloaded
        private void EIJournalP_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        /* Methods */
        // Commands
        private void InitializeCommands()
        {
            // The same binding object is added to both Menu and ContextMenu, so the command
            // behaves the same from either menu.
            CommandBinding cmdBind = new CommandBinding(global::Resources.Services.MenuCommands.View);
            cmdBind.Executed += new ExecutedRoutedEventHandler(this.cmdView_Executed);
            cmdBind.CanExecute += new CanExecuteRoutedEventHandler(this.cmd_CanExecute);
            this.Menu.CommandBindings.Add(cmdBind);
            this.ContextMenu.CommandBindings.Add(cmdBind);

            CommandBinding cmdBind2 = new CommandBinding(global::Resources.Services.MenuCommands.DownloadPackage);
            cmdBind2.Executed += new ExecutedRoutedEventHandler(this.cmdDownloadPackage_Executed);
            cmdBind2.CanExecute += new CanExecuteRoutedEventHandler(this.cmd_CanExecute);
            this.Menu.CommandBindings.Add(cmdBind2);
            this.ContextMenu.CommandBindings.Add(cmdBind2);
        }

        private void ClearCommands()
        {
            // Clear removes every binding in these collections, not only the two that
            // InitializeCommands added.
            this.Menu.CommandBindings.Clear();
            this.ContextMenu.CommandBindings.Clear();
        }

        private bool Load()
        {
            // Returns true only when the package list has loaded. In loading mode, the last-info
            // panel and ExportImportExecute run before the grid reloads.
            if (IsLoadingMode)
            {
                LastEIInfoPanel.Load(Shared.Module.CurrentShip);
                if (ExportImportExecute != null)
                    ExportImportExecute();
                return LoadPackages();
            }
            else
                return false;
        }

        private bool LoadPackages(ExportImportPackage package = null)
        {
            // Falls back to the current selection, so the same package is selected again after the
            // grid gets a new collection.
            if (package == null && SelectedPackage != null)
                package = SelectedPackage;

            try
            {
                PackageList = new ObservableCollection<ExportImportPackage>(ExportImportPackage.GetPackages(Shared.Module.CurrentShipId, IsExport, CurrentPeriod.DateFrom.Value, CurrentPeriod.DateTo.Value));
                Select(package);

                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException e)
            {
                e.Show();
            }
            catch (Exception e)
            {
                new UserMsg().Show(MsgError.BaseType.ErrorLoading, e, true);
            }

            return false;
        }

        public void Select(ExportImportPackage value)
        {
            if (PackageList == null || value == null)
                return;

            // Matches by Id rather than by reference, because a reload creates new package
            // objects. An Id not found in the list clears the selection.
            SelectedPackage = PackageList.Where(i => i.Id == value.Id).FirstOrDefault();

            if (SelectedPackage != null)
                GridOfPackages.ScrollIntoView(SelectedPackage);
        }

        public void ShowElementsByAccessAndMode()
        {
            // The action buttons show only for admins. Import from folder needs import mode, a
            // ship module and the access flag from AccessManager.
            this.gButtons.Visibility = Shared.Module.UserAccess.IsAdmin ? Visibility.Visible : Visibility.Collapsed;
            this.col_LoadedDate.Visibility = IsExport ? Visibility.Collapsed : Visibility.Visible;
            this.col_DonePercent.Visibility = IsExport ? Visibility.Collapsed : Visibility.Visible;
            this.btnCM_DownloadPackage.Visibility = IsExport ? Visibility.Visible : Visibility.Collapsed;
            IsImportFromFolder_Available = !IsExport && AppManager.CommonInfo.Module_IsShip && AccessManager.IsImportFromFolder_available;
        }

        /* DP Property Changed */
        private static void IsLoadingModeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((EIJournalPanel)obj).Load();
        }

        /* UI Events */
        private void Period_PeriodChanged(DateTime? startDate, DateTime? endDate)
        {
            Load();
        }
        // Menu events
        private void BtnExport_Click(object sender, RoutedEventArgs e)
        {
            // open export dialog
            ViewCreator.ExportView_Show(delegate()
                {
                    if (AfterExportExecuted != null && BaseLib.AppManager.CommonInfo.Module_IsShip)
                        AfterExportExecuted();
                    return Load();
                }
            );
        }

        private void BtnImport_Click(object sender, RoutedEventArgs e)
        {
            // The false argument opens a normal import, unlike the re-import in
            // BtnContinueImport_Click.
            ViewCreator.ImportView_Show(afterExportImportExecuted, false);
        }

        private void BtnImportFromFolder_Click(object sender, RoutedEventArgs e)
        {
            ViewCreator.MultipleExportImportView_Show(onImported: () =>
                {
                    afterExportImportExecuted();
                }
            );
        }

        private void BtnContinueImport_Click(object sender, RoutedEventArgs e)
        {
            ViewCreator.ImportView_Show(afterExportImportExecuted, isReimport: true);
        }

        // Context menu events
        private void cmdView_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedPackage != null)
            {
                if (IsExport)
                {
                    // LoadPackages is passed as the change callback, so the browsing view can ask
                    // for a reload that selects a given package.
                    ViewCreator.ExportPackageBrowsingView_Show(selectedPackage: SelectedPackage, onPackageChanged: LoadPackages);
                }
                else
                {
                    ViewCreator.ImportPackageBrowsingView_Show(selectedPackage: SelectedPackage, onPackageChanged: LoadPackages);
                }
            }
        }

        private void cmdDownloadPackage_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Download works only in export mode. A null path from the file dialog means the user
            // cancelled.
            if (SelectedPackage != null && IsExport)
            {
                string defaultFileName = ImportExport.Managers.Export.PackageSaver.ExportPackageSaver.GetDefaultFileNameForCurrentShip(SelectedPackage.Number);
                string path = BaseLib.FileDialogManager.ChooseFileForSaving(ImportExport.Module.EXPORT_EXTENTION, defaultFileName, "Export Packet");
                if (path == null)
                    return;

                // The progress form stays open during the synchronous resave, then success or an
                // export error is reported.
                ProgressForm progressForm = new ProgressForm();
                progressForm.Show();
                ImportExport.Managers.Export.PackageSaver.ReexportPackageSaver resaver = new ImportExport.Managers.Export.PackageSaver.ReexportPackageSaver(SelectedPackage);
                bool resaved = resaver.ResaveExportPacket(path);
                progressForm.Close();
                if (resaved)
                    MsgInformation.Show(String.Format(Properties.Resources.mResavingExportPacketOk, path));
                else
                    new UserMsg().Show(MsgError.BaseType.ErrorExportNoPrint, null, false);
            }
        }

        /// <summary>
        /// Used as the callback for every import dialog. The list reloads before
        /// AfterImportExecuted, and the reload result goes back to the dialog.
        /// </summary>
        private bool afterExportImportExecuted()
        {
            bool success = Load();
            if (AfterImportExecuted != null)
            {
                AfterImportExecuted();
            }
            return success;
        }

        private void cmd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Both View and Download need a selected package at version 2.1.5 or later. For
            // example, a package at 2.1.4 compares as negative, so both commands are disabled.
            e.CanExecute = SelectedPackage != null && new BaseLib.ProgramVersionComparer().Compare(SelectedPackage.ProgramVersion, new BaseLib.ProgramVersion(new int[] { 2, 1, 5 })) >= 0;
        }
    }
}
