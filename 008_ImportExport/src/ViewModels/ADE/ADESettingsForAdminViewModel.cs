/*
 * Edits the administrator's automatic data exchange settings in a window, on top of a generic
 * modify-entity view model that supports editing only. The edited model comes from
 * ADESettingsService. A save writes it through the service and then through the local machine
 * part, refreshes ADESettings, notifies GlobalIEManager and finally calls the callback given to
 * the constructor. Besides the folder pickers, it has buttons that start an export check or an
 * import check. After either, it listens for the next ADESettings.Updated to refresh the shown
 * last-check dates, then stops listening.
 */
using Microsoft.Practices.Prism.Commands;
using System;
using System.ComponentModel;
using ViewModelBaseSolutions.ModifyVM;
using ImportExport.UI;
using ImportExport.Services;
using ImportExport.Managers;
using ImportExport.Managers.ADE;

namespace ImportExport.ViewModels.ADE
{
    using Resources = ImportExport.Properties.Resources;
    public class ADESettingsForAdminViewModel : ModifyOnWindowTEntityViewModel<UI_ADESettingsForAdmin>
    {
        /// <summary>
        /// Supplied by the owner and may be null; it is invoked only after a successful save.
        /// </summary>
        private Action OnADESettingsChanged;

        public DelegateCommand SelectImportFolderCommand { get; set; }
        public DelegateCommand SelectProcessedFolderCommand { get; set; }
        public DelegateCommand SelectExportFolderCommand { get; set; }
        public DelegateCommand CheckDataForExportCommand { get; set; }
        public DelegateCommand CheckPackageForImportCommand { get; set; }


        #region Periods
        private ICollectionView _PeriodList_ForCheckExport;
        public ICollectionView PeriodList_ForCheckExport
        {
            get
            {
                return _PeriodList_ForCheckExport;
            }
            private set
            {
                _PeriodList_ForCheckExport = value;
                RaisePropertyChanged(() => PeriodList_ForCheckExport);
            }
        }

        private ICollectionView _PeriodList_ForCheckImport;
        public ICollectionView PeriodList_ForCheckImport
        {
            get
            {
                return _PeriodList_ForCheckImport;
            }
            private set
            {
                _PeriodList_ForCheckImport = value;
                RaisePropertyChanged(() => PeriodList_ForCheckImport);
            }
        } 
        #endregion



        /// <summary>
        /// export is possible only for notification
        /// </summary>
        public bool IsCheckExport_Available { get { return ADESettings.AdminSettings.ExportMode == DataChangeMode.Notification; } }

        /// <summary>
        /// Import is possible only for notification
        /// </summary>
        public bool IsCheckPackageForImport_Available { get { return ADESettings.AdminSettings.ImportMode == DataChangeMode.Notification; } }

        #region IsCheckExportPressed
        private bool _IsCheckExportPressed;
        public bool IsCheckExportPressed
        {
            get
            {
                return _IsCheckExportPressed;
            }
            private set
            {
                _IsCheckExportPressed = value;
                RaisePropertyChanged(() => IsCheckExportPressed);
            }
        }
        #endregion

        #region IsCheckPackageForImportPressed
        private bool _IsCheckPackageForImportPressed;
        public bool IsCheckPackageForImportPressed
        {
            get
            {
                return _IsCheckPackageForImportPressed;
            }
            private set
            {
                _IsCheckPackageForImportPressed = value;
                RaisePropertyChanged(() => IsCheckPackageForImportPressed);
            }
        }
        #endregion

        public DateTime? LastCheckDataForExport { get { return ADESettings.AdminSettings.LastCheckDataForExport; } }
        /// <summary>
        /// Shows the later of the last import check and the last download check. If one is missing
        /// it returns the other, and it returns null when both are missing.
        /// </summary>
        public DateTime? LastCheckForImport
        {
            get
            {
                if (ADESettings.AdminSettings.LastCheckPackageForImport.HasValue)
                {
                    // Example: an import at 10:00 and a download at 11:00 compare below zero, so
                    // the download time is returned; equal times return the import time.
                    if (ADESettings.AdminSettings.LastCheckPackageForDownload.HasValue)
                        return ADESettings.AdminSettings.LastCheckPackageForImport.Value.CompareTo(ADESettings.AdminSettings.LastCheckPackageForDownload.Value) < 0 ? ADESettings.AdminSettings.LastCheckPackageForDownload : ADESettings.AdminSettings.LastCheckPackageForImport;
                    else
                        return ADESettings.AdminSettings.LastCheckPackageForImport;
                }
                else
                    return ADESettings.AdminSettings.LastCheckPackageForDownload;
            }
        }

        public bool EnableServerDataExchange { get { return ADESettings.SysAdminSettings.UseServerDataExchange; } }



        public ADESettingsForAdminViewModel(Action onADESettingsChanged)
            : base(null, null)
        {
            OnADESettingsChanged = onADESettingsChanged;

            Initialize_ActionEdit();

            SelectImportFolderCommand = new DelegateCommand(OnSelectImportFolder);
            SelectProcessedFolderCommand = new DelegateCommand(OnSelectProcessedFolder);
            SelectExportFolderCommand = new DelegateCommand(OnSelectExportFolder);
            CheckDataForExportCommand = new DelegateCommand(OnCheckDataForExport);
            CheckPackageForImportCommand = new DelegateCommand(OnCheckPackageForImport);
            PeriodLists_Initialize();
        }

        private void PeriodLists_Initialize()
        {
            // Two separate views over the same values give the export and import selectors
            // independent current items.
            PeriodList_ForCheckExport = new System.Windows.Data.ListCollectionView(ADEPeriodVariant.GetValues());
            PeriodList_ForCheckImport = new System.Windows.Data.ListCollectionView(ADEPeriodVariant.GetValues());
        }

        private void OnChangedDates()
        {
            RaisePropertyChanged(() => LastCheckDataForExport);
            RaisePropertyChanged(() => LastCheckForImport);
            // The handler removes itself, so each button press refreshes the dates on one
            // ADESettings update only.
            ADESettings.Updated -= OnChangedDates;
        }

        #region ModifyVM members
        /// <summary>
        /// Adding throws NotSupportedException; this view model only edits an existing settings
        /// model.
        /// </summary>
        protected override UI_ADESettingsForAdmin GetTModelForAdding()
        {
            throw new NotSupportedException();
        }
        protected override UI_ADESettingsForAdmin GetTModelForEditing()
        {
            UI_ADESettingsForAdmin result = new ADESettingsService().GetForAdmin(false, false);
            return result;
        }

        #region Add

        protected override bool Add(UI_ADESettingsForAdmin obj)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Edit       
        protected override bool Save(UI_ADESettingsForAdmin obj, out bool changesHaveBeenMade)
        {
            // This compares the stored setting with the edited one before anything is saved; the
            // flag tells GlobalIEManager whether the import folder itself changed.
            bool importFolderName_IsChanged = ADESettings.AdminSettings.ImportFolderName != obj.ImportFolderName;

            // The local machine save runs only if the service save succeeds, and its out value
            // is combined with the first one.
            bool localChangesHaveBeenMade = false;
            bool result = new ADESettingsService().Save(obj, out changesHaveBeenMade) && obj.SaveLocalMachineSettings(out localChangesHaveBeenMade);
            changesHaveBeenMade = changesHaveBeenMade || localChangesHaveBeenMade;
            if (result)
            {
                // The global settings are refreshed before GlobalIEManager and the owner are told,
                // so anything they read from ADESettings already holds the saved values.
                ADESettings.Update();
                GlobalIEManager.ADESettingsChanged(importFolderName_IsChanged);

                if (OnADESettingsChanged != null)
                    OnADESettingsChanged();
            }

            return result;
        }

        protected override bool WasEdittingTModelChanged()
        {
            // A change made only to the local machine settings still counts as a modification of
            // the edited model.
            return base.WasEdittingTModelChanged() || ModifyTModel.WasLocalMachineSettingsChanged();
        }
        #endregion


        protected override bool IsValid(UI_ADESettingsForAdmin obj, out string errorMsg)
        {
            // Folder properties are raised first, so the view reads them again each time
            // validation runs, even if they were not edited.
            obj.RaiseFolderProperties();
            return base.IsValid(obj, out errorMsg);
        }
        #endregion

        #region FolderProperty_CommandMethods
        public void OnSelectImportFolder()
        {
            // A null result leaves the current folder unchanged; the two pickers below follow the
            // same rule.
            string folderName = BaseLib.FileDialogManager.ChooseDirectory(ModifyTModel.ImportFolderName, true, Resources.txtFolderForMultipleImport);
            if (folderName != null)
                ModifyTModel.ImportFolderName = folderName;
        }

        public void OnSelectProcessedFolder()
        {
            string folderName = BaseLib.FileDialogManager.ChooseDirectory(ModifyTModel.ProcessedFolderName, true, Resources.txtFolderForProcessedPackets);
            if (folderName != null)
                ModifyTModel.ProcessedFolderName = folderName;
        }

        public void OnSelectExportFolder()
        {
            string folderName = BaseLib.FileDialogManager.ChooseDirectory(ModifyTModel.ExportFolderName, true, Resources.txtFolderForExport);
            if (folderName != null)
                ModifyTModel.ExportFolderName = folderName;
        } 
        #endregion

        public void OnCheckDataForExport()
        {
            // IsCheckExportPressed is set here and never cleared in this class.
            IsCheckExportPressed = true;
            // The handler is subscribed before the check starts, so an ADESettings update raised
            // by the check refreshes the shown dates.
            ADESettings.Updated += OnChangedDates;
            GlobalIEManager.ExportManager.OnCheckDataForExport();
        }

        public void OnCheckPackageForImport()
        {
            IsCheckPackageForImportPressed = true;
            ADESettings.Updated += OnChangedDates;
            // The server download check runs only when AccessManager allows import from the
            // server; the local import check runs in either case.
            if (AccessManager.IsImportFromServer_available)
                GlobalIEManager.DownloadManager.OnCheckDownloadingPacketWithTimer();
            GlobalIEManager.ImportManager.OnCheckPackageForImportWithTimer();

        }

    }
}
