/*
 * Lists import packages split into importable and non-importable ones, and hands the importable
 * ones to a processing view. A background worker calls MultipleImportManager.GetPackagesForImport,
 * and its completion handler rebuilds both list views. Load starts that worker once, Refresh
 * reruns it when idle, and CancelWorking asks it to stop. Import checks that no other exchange is
 * running, hides this view through the supplied callback while the processing view is shown, then
 * reloads the lists and notifies the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using ImportExport.Managers;
using ImportExport.Managers.MultipleImportExport;
using ImportExport.Services;
using ImportExport.UI;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using UIMessager.Services;
using UIMessager;
using Message = UIMessager.Services.Message;

namespace ImportExport.ViewModels.MultipleIE
{
    public class MultipleImportViewModel : NotificationObject
    {
        #region Constructors
        /// <summary>
        /// isHidden is called without a null check, so it must be supplied; onImported is
        /// null-checked before use.
        /// </summary>
        public MultipleImportViewModel(Action closeView, Action<bool> isHidden, Action onImported)
        {
            ImportCommand = new DelegateCommand(OnImportCommand_Executed);
            ImportFastCommand = new DelegateCommand(OnFastImportCommand_Executed);
            RefreshCommand = new DelegateCommand(OnRefreshCommand_Executed);

            // The folder name is shown at once from settings and read again on every load, so a
            // changed setting appears after a refresh.
            ImportFolder = ModuleSettings.UserSettings.CommonAppSettings.ImportFolderName;
                        //___BackgroundWorker
            _BackgroundWorker_LoadPackages = new BackgroundWorker();
            _BackgroundWorker_LoadPackages.WorkerSupportsCancellation = true;
            _BackgroundWorker_LoadPackages.DoWork += new DoWorkEventHandler(BackgroundWorker_LoadShips_DoWork);
            _BackgroundWorker_LoadPackages.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_LoadShips_RunWorkerCompleted);
            //___

            CloseView = closeView;
            IsHidden = isHidden;
            OnImported = onImported;
        }
        #endregion

        private Action CloseView;
        private Action<bool> IsHidden;
        private Action OnImported;

        #region Commands
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand ImportFastCommand { get; private set; }
        public DelegateCommand RefreshCommand { get; private set; }
        #endregion

        #region Properties
        private ListCollectionView _PackageList;
        public ListCollectionView PackageList
        {
            get
            {
                return _PackageList;
            }
            set
            {
                _PackageList = value;
                RaisePropertyChanged(() => PackageList);
                // HasImportablePackages is computed from PackageList, so its change is raised here
                // too for bindings to update.
                RaisePropertyChanged(() => HasImportablePackages);
            }
        }

        private ListCollectionView _NotImportablePackageList;
        public ListCollectionView NotImportablePackageList
        {
            get
            {
                return _NotImportablePackageList;
            }
            set
            {
                _NotImportablePackageList = value;
                RaisePropertyChanged(() => NotImportablePackageList);
                RaisePropertyChanged(() => HasNotImportablePackages);
            }
        }

        private bool _IsLoading;
        public bool IsLoading
        {
            get
            {
                return _IsLoading;
            }
            set
            {
                _IsLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        public bool HasNotImportablePackages
        {
            get
            {
                return NotImportablePackageList != null && NotImportablePackageList.Count > 0;
            }
        }

        public bool HasImportablePackages
        {
            get
            {
                return PackageList != null && PackageList.Count > 0;
            }
        }

        private string _ImportFolder;
        public string ImportFolder
        {
            get
            {
                return _ImportFolder;
            }
            set
            {
                _ImportFolder = value;
                RaisePropertyChanged(() => ImportFolder);
            }
        }

        private BackgroundWorker _BackgroundWorker_LoadPackages;
        #endregion

        #region Commands Methods
        private void OnImportCommand_Executed()
        {
            Import(false);
        }

        private void OnFastImportCommand_Executed()
        {
            Import(true);
        }

        private void Import(bool fastImport)
        {
            // Refuses to start while GlobalIEManager reports that another exchange is in progress.
            if (!GlobalIEManager.CanStartImport())
            {
                Message.MsgInformation.Show(ImportExport.Properties.Resources.mDataIsExchanging1);
                return;
            }

            IsHidden(true);
            // The cast relies on the completion handler building PackageList over a
            // List<UI_PackageForImport>; only the importable packages are passed on.
            ViewCreator.MultiImportProccessingView_Show((List<UI_PackageForImport>)PackageList.SourceCollection, fastImport);
            // The lists are refreshed after processing; this step is dropped if a load is already
            // running.
            OnRefreshCommand_Executed();
            if (OnImported != null) OnImported();
            IsHidden(false);
        }

        /// <summary>
        /// _DataIsLoaded makes Load start the worker only on its first call; later reloads go
        /// through the refresh command.
        /// </summary>
        private bool _DataIsLoaded;
        public void Load()
        {
            if (!_DataIsLoaded)
            {
                _DataIsLoaded = true;
                _BackgroundWorker_LoadPackages.RunWorkerAsync();
            }
        }

        private void OnRefreshCommand_Executed()
        {
            // The guard avoids InvalidOperationException from RunWorkerAsync on a busy worker, so
            // a refresh requested mid-load is dropped.
            if (!_BackgroundWorker_LoadPackages.IsBusy)
            {
                _BackgroundWorker_LoadPackages.RunWorkerAsync();
            }
        }
        #endregion

        #region BackgroundWorker
        private void BackgroundWorker_LoadShips_DoWork(object sender, DoWorkEventArgs e)
        {
            // IsLoading and ImportFolder are set on the worker thread. IsLoading is cleared in the
            // completion handler, but only when the load was not cancelled.
            IsLoading = true;
            ImportFolder = ModuleSettings.UserSettings.CommonAppSettings.ImportFolderName;
            // The worker and its event args are passed to the manager along with the false flag;
            // the returned list becomes e.Result.
            e.Result = MultipleImportManager.GetPackagesForImport(false, _BackgroundWorker_LoadPackages, e);
        }

        private void BackgroundWorker_LoadShips_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                // A null result still yields two empty views rather than null, so both Has
                // properties read false and Import's cast has a list to use.
                List<UI_PackageForImport> result = (List<UI_PackageForImport>)e.Result;
                if (result != null)
                {
                    // Packages are split by their CanImport flag. For example, flags true, false,
                    // true give two entries here and one in NotImportablePackageList.
                    PackageList = new ListCollectionView(result.Where(i => i.CanImport == true).ToList());
                    NotImportablePackageList = new ListCollectionView(result.Where(i => i.CanImport == false).ToList());
                }
                else
                {
                    PackageList = new ListCollectionView(new List<UI_PackageForImport>());
                    NotImportablePackageList = new ListCollectionView(new List<UI_PackageForImport>());
                }
                IsLoading = false;
            }
        }
        #endregion

        public void CancelWorking()
        {
            // Cancels only a running load; otherwise the call does nothing.
            if (_BackgroundWorker_LoadPackages.IsBusy)
            {
                _BackgroundWorker_LoadPackages.CancelAsync();
            }
        }
    }
}
