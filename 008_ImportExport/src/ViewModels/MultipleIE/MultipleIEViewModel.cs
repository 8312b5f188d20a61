/*
 * Drives a window with an export tab and an import tab for several vessels at once.
 * MultipleIEViewModel creates both tab view models, loads the one whose tab is opened and cancels
 * their background work when the window closes. MultipleExportViewModel loads the ship list on a
 * BackgroundWorker the first time its tab opens and again on refresh, showing preparation progress
 * and then a per-ship count, and lets the user check vessels. Export checks that no other exchange
 * is running, may ping the server, picks a target folder when not exporting to the server and then
 * opens the processing view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using BaseLib;
using DBServices;
using DBServices.UsualEntity;
using ImportExport.Managers;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Resources;
using ViewModelBaseSolutions;
using ImportExport.UI;
using Microsoft.Practices.Prism;
using System.Collections.ObjectModel;
using ImportExport.Services;
using UIMessager.Services;
using Shared;
using ImportExport.Managers.MultipleImportExport;
using Message = UIMessager.Services.Message;


namespace ImportExport.ViewModels.MultipleIE
{
    public class MultipleIEViewModel : WindowViewModel
    {
        private bool _IsExportTabOpened;

        /// <summary>
        /// The export tab exists only in the company module, and the import tab only when folder
        /// import is enabled in admin settings.
        /// </summary>
        public bool IsExportTabAvailable { get { return AppManager.CommonInfo.Module_IsCompany; } }
        public bool IsImportTabAvailable { get { return ImportExport.Services.ADESettings.AdminSettings.UseImportFromFolder; } }
        /// <summary>
        /// Every switch calls Load on the side just opened. Export's Load starts work only the
        /// first time.
        /// </summary>
        public bool IsExportTabOpened { get { return _IsExportTabOpened; } set { _IsExportTabOpened = value; if (value) ExportViewModel.Load(); else ImportViewModel.Load(); RaisePropertyChanged(() => IsExportTabOpened); } }

        public MultipleExportViewModel ExportViewModel { get; set; }
        public MultipleImportViewModel ImportViewModel { get; set; }

        public MultipleIEViewModel(bool showExportTab, Action onImported)
        {
            ExportViewModel = new MultipleExportViewModel(CloseView);
            ImportViewModel = new MultipleImportViewModel(CloseView, IsHidden, onImported);
            // Setting the property here triggers the first Load. Without the company module the
            // import tab opens whatever showExportTab says.
            IsExportTabOpened = IsExportTabAvailable ? showExportTab : false;
        }

        protected override void WindowViewModel_OnClosedWindow()
        {
            ExportViewModel.CancelWorking();
            ImportViewModel.CancelWorking();
        }
    }


    public class MultipleExportViewModel : NotificationObject
    {
        #region Commands
        public DelegateCommand SelectAllCommand { get; private set; }
        public DelegateCommand DeselectCommand { get; private set; }
        public DelegateCommand RefreshCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand ExportWithoutViewingCommand { get; private set; }
        #endregion

        private ObservableCollection<UI_VesselForExport> _VesselForExport;
        public ObservableCollection<UI_VesselForExport> VesselForExport { get { return _VesselForExport; } set { _VesselForExport = value; RaisePropertyChanged(() => VesselForExport); RaisePropertyChanged(() => HasDataForExport); } }
        private bool _IsShipLoading; public bool IsShipLoading { get { return _IsShipLoading; } set { _IsShipLoading = value; RaisePropertyChanged(() => IsShipLoading); } }
        private string _LoadingShipsText; public string LoadingShipsText { get { return _LoadingShipsText; } set { _LoadingShipsText = value; RaisePropertyChanged(() => LoadingShipsText); } }
        private string _SelectedShipsText; public string SelectedShipsText { get { return _SelectedShipsText; } set { _SelectedShipsText = value; RaisePropertyChanged(() => SelectedShipsText); } }
        /// <summary>
        /// True only when at least one vessel is checked. It is raised whenever the collection is
        /// replaced or the selection text is rebuilt.
        /// </summary>
        public bool HasDataForExport { get { return VesselForExport != null && VesselForExport.Where(i => i.IsChecked).Count() > 0; } }

        private BackgroundWorker _BackgroundWorker_LoadShips;
        private DateTime _CurrentPackagesExportDate;

        private Action CloseView;
        /// <summary>
        /// Set before the worker starts, so a second Load does nothing even while the first is
        /// still running.
        /// </summary>
        private bool _DataIsLoaded;
        /// <summary>
        /// Total ship count, shown as the denominator in the loading text.
        /// </summary>
        private int _AllShipNumber;

        public MultipleExportViewModel(Action closeView)
        {
            SelectAllCommand = new DelegateCommand(OnSelectAllCommand_Executed);
            DeselectCommand = new DelegateCommand(OnDeselectCommand_Executed);
            RefreshCommand = new DelegateCommand(OnRefreshCommand_Executed);
            ExportCommand = new DelegateCommand(OnExportCommand_Executed);
            ExportWithoutViewingCommand = new DelegateCommand(OnExportWithoutViewingCommand_Executed);

            _BackgroundWorker_LoadShips = new BackgroundWorker();
            _BackgroundWorker_LoadShips.WorkerSupportsCancellation = true;
            _BackgroundWorker_LoadShips.DoWork += new DoWorkEventHandler(BackgroundWorker_LoadShips_DoWork);
            _BackgroundWorker_LoadShips.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_LoadShips_RunWorkerCompleted);
            _BackgroundWorker_LoadShips.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker_LoadShips_ProgressChanged);
            _BackgroundWorker_LoadShips.WorkerReportsProgress = true;

            CloseView = closeView;
        }

        public void Load()
        {
            if (!_DataIsLoaded)
            {
                _DataIsLoaded = true;
                _BackgroundWorker_LoadShips.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the worker thread. A negative argument to SetLoadingText marks the preparation
        /// stage, shown as a percentage, so -1 shows 1%.
        /// </summary>
        private void BackgroundWorker_LoadShips_DoWork(object sender, DoWorkEventArgs e)
        {
            SelectedShipsText = "";
            IsShipLoading = true;
            SetLoadingText(-1);

            MultipleExportManager.PrepareSpareShipForExport(_BackgroundWorker_LoadShips, e);
            // Cancellation is checked after preparation, so a closed window skips building the
            // ship list.
            if (_BackgroundWorker_LoadShips.CancellationPending)
            {
                e.Cancel = true;
                return;
            }

            // One timestamp is taken for the whole run and passed to GetShipsForExport.
            _CurrentPackagesExportDate = DateTime.Now;

            List<Ship> packagesExportShipList = ShipFactory.ShipList;
            VesselForExport = new ObservableCollection<UI_VesselForExport>();

            // With no ship list, e.Result stays null, and on completion this shows a load error
            // and closes the view.
            if (packagesExportShipList != null)
            {
                _AllShipNumber = packagesExportShipList.Count();
                SetLoadingText(0);
                // The result becomes the vessel collection on completion. SetSelectedShipsText is
                // passed in as a callback.
                e.Result = MultipleExportManager.GetShipsForExport(packagesExportShipList, _CurrentPackagesExportDate, SetSelectedShipsText, _BackgroundWorker_LoadShips, e);
            }
        }

        void BackgroundWorker_LoadShips_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run changes nothing, so IsShipLoading keeps its value.
            if (!e.Cancelled)
            {
                IsShipLoading = false;
                if (e.Error != null || e.Result == null)//ошибка в свойстве
                {
                    Message.MsgError.Show(UIMessager.Properties.Resources.mErLoad);
                    if (CloseView != null)
                        CloseView();
                    return;
                }

                VesselForExport = (ObservableCollection<UI_VesselForExport>)e.Result;
                SetSelectedShipsText();
            }
        }

        void BackgroundWorker_LoadShips_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            SetLoadingText(e.ProgressPercentage);
        }

        public void CancelWorking()
        {
            if (_BackgroundWorker_LoadShips.IsBusy)
            {
                _BackgroundWorker_LoadShips.CancelAsync();
            }
        }

        /// <summary>
        /// Example: -25 gives data preparation 25%, while 3 with 10 ships gives loading data 3 of
        /// 10.
        /// </summary>
        private void SetLoadingText(int i)
        {
            LoadingShipsText = i < 0 ? string.Format("{0}: {1}%", Properties.Resources.txtDataPreparation, (-i).ToString()) : string.Format("{0}: {1} {2} {3}", Resources.Properties.Resources.txtLoadingData, i.ToString(), Properties.Resources.txtOf, _AllShipNumber.ToString());
        }

        private void SetSelectedShipsText()
        {
            // Recounts the checked vessels. HasDataForExport is raised here because checking a
            // vessel does not go through the VesselForExport setter.
            SelectedShipsText = string.Format("{0} {1} {2} {3}", Properties.Resources.txtSelected, VesselForExport.Where(i => i.IsChecked).Count(), Properties.Resources.txtOf, VesselForExport.Count);
            RaisePropertyChanged(() => HasDataForExport);
        }

        private void OnSelectAllCommand_Executed()
        {
            foreach (UI_VesselForExport vessel in VesselForExport)
                vessel.IsChecked = true;
        }

        private void OnDeselectCommand_Executed()
        {
            foreach (UI_VesselForExport vessel in VesselForExport)
                vessel.IsChecked = false;
        }

        private void OnRefreshCommand_Executed()
        {
            // Refresh is ignored while a load is running. Unlike Load, it does not look at
            // _DataIsLoaded.
            if (!_BackgroundWorker_LoadShips.IsBusy)
            {
                _BackgroundWorker_LoadShips.RunWorkerAsync();
            }
        }

        private void OnExportCommand_Executed()
        {
            DoExport(false);
        }

        private void OnExportWithoutViewingCommand_Executed()
        {
            DoExport(true);
        }

        private void DoExport(bool fast)
        {
            // Only one data exchange can run at a time; otherwise the user is told and nothing is
            // exported.
            if (!GlobalIEManager.CanStartExport())
            {
                Message.MsgInformation.Show(Properties.Resources.mDataIsExchanging1);
                return;
            }
            // When server export is possible and the mode is not Auto, a failed ping lets the user
            // continue only by answering Yes.
            if (ImportExport.Managers.ADE.AccessManager.IsExportToServer_available && ImportExport.Services.ADESettings.AdminSettings.ExportMode != UI.DataChangeMode.Auto)
            {
                if (!ImportExport.Managers.ADE.ADEService.Ping() && Message.MsgWarning.Show(Properties.Resources.mExportAndFailedToConectToserver) != System.Windows.MessageBoxResult.Yes)
                    return;
            }

            List<UI_VesselForExport> vessels = VesselForExport.Where(i => i.IsChecked).ToList();
            if (vessels.Count > 0)
            {
                string dir = null;
                // A folder is needed only when not exporting to the server. Auto mode uses the
                // configured folder and stops silently if it is empty or absent; other modes ask
                // the user, and a cancelled dialog stops the export.
                if (!ImportExport.Managers.ADE.AccessManager.IsExportToServer_available)
                {
                    if (ImportExport.Services.ADESettings.AdminSettings.ExportMode == UI.DataChangeMode.Auto)
                    {
                        dir = ImportExport.Services.ADESettings.AdminSettings.ExportFolderName;
                        if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                            return;
                    }
                    else
                    {
                        string tmp = FileDialogManager.ChooseDirectory(null, true, ImportExport.Properties.Resources.mNeedSelectExportFile);
                        if (tmp == null)
                            return;
                        dir = tmp;
                    }
                }

                // A false result from the processing view refreshes the ship list. Otherwise the
                // server export info is cleared when an export manager exists.
                if (!ViewCreator.MultiExportProccessingView_Show(vessels, fast, dir, CloseView))
                    OnRefreshCommand_Executed();
                else if (GlobalIEManager.ExportManager != null)
                    GlobalIEManager.ExportManager.Exporting_ADEInfoVM.Clear();
            }
        }
    }
}
