/*
 * Exposes the administrator's data-exchange settings to a bound view. Most properties read and
 * write the settings entity held by the base class, converting enums to and from stored integers,
 * and every setter raises change notifications. The three folder names are held in this object
 * instead: the constructor loads them from the local app settings, and only
 * SaveLocalMachineSettings writes them back. Setters also raise notifications for properties whose
 * validity depends on them, so the column indexer re-checks those fields; for example, switching
 * ExportMode to Auto re-validates the export hours. The _InBytes properties turn the megabyte
 * limits into byte counts.
 */
using System;
using ImportExport.Services;

namespace ImportExport.UI
{
    public class UI_ADESettingsForAdmin : UI_ADESettings
    {
        /// <summary>
        /// A value other than None is required only while ExportMode is Notification; see the
        /// indexer.
        /// </summary>
        public ADEPeriodVariantValue CheckDataForExportPeriod
        {
            get
            {
                return (ADEPeriodVariantValue)_entity.CheckDataForExportPeriod;
            }
            set
            {
                _entity.CheckDataForExportPeriod = (int)value;
                RaisePropertyChanged(() => CheckDataForExportPeriod);
            }
        }
        /// <summary>
        /// A value other than None is required only while ImportMode is Notification.
        /// </summary>
        public ADEPeriodVariantValue CheckPackageForImportPeriod
        {
            get
            {
                return (ADEPeriodVariantValue)_entity.CheckPackageForImportPeriod;
            }
            set
            {
                _entity.CheckPackageForImportPeriod = (int)value;
                RaisePropertyChanged(() => CheckPackageForImportPeriod);
            }
        }
        /// <summary>
        /// The size limits are in megabytes; null or 0 gives 0 in the matching _InBytes property.
        /// </summary>
        public int? MaxSizeForAllExportPackage
        {
            get
            {
                return _entity.MaxSizeForAllExportPackage;
            }
            set
            {
                _entity.MaxSizeForAllExportPackage = value;
                RaisePropertyChanged(() => MaxSizeForAllExportPackage);
            }
        }
        public int? MaxSizeForAllImportPackage
        {
            get
            {
                return _entity.MaxSizeForAllImportPackage;
            }
            set
            {
                _entity.MaxSizeForAllImportPackage = value;
                RaisePropertyChanged(() => MaxSizeForAllImportPackage);
            }
        }
        public int? MaxSizeForExportPackage
        {
            get
            {
                return _entity.MaxSizeForExportPackage;
            }
            set
            {
                _entity.MaxSizeForExportPackage = value;
                RaisePropertyChanged(() => MaxSizeForExportPackage);
            }
        }
        public int? MaxSizeForImportPackage
        {
            get
            {
                return _entity.MaxSizeForImportPackage;
            }
            set
            {
                _entity.MaxSizeForImportPackage = value;
                RaisePropertyChanged(() => MaxSizeForImportPackage);
            }
        }
        public bool UseExportToServer
        {
            get
            {
                return _entity.UseExportToServer;
            }
            set
            {
                _entity.UseExportToServer = value;
                RaisePropertyChanged(() => UseExportToServer);
                // The export folder is validated only in Auto mode without server export, so
                // turning server export off while in Auto mode re-runs the export folder check.
                if (!UseExportToServer && ExportMode == DataChangeMode.Auto)
                    RaisePropertyChanged(() => ExportFolderName);
            }
        }
        public bool UseImportFromServer
        {
            get
            {
                return _entity.UseImportFromServer;
            }
            set
            {
                _entity.UseImportFromServer = value;
                RaisePropertyChanged(() => UseImportFromServer);
                // Folder import is switched on whatever value is set, and that setter re-raises
                // both import folder names for validation.
                UseImportFromFolder = true;
            }
        }
        public DateTime? LastCheckDataForExport
        {
            get
            {
                return _entity.LastCheckDataForExport;
            }
            set
            {
                _entity.LastCheckDataForExport = value;
                RaisePropertyChanged(() => LastCheckDataForExport);
            }
        }
        public DateTime? LastCheckPackageForDownload
        {
            get
            {
                return _entity.LastCheckPackageForDownload;
            }
            set
            {
                _entity.LastCheckPackageForDownload = value;
                RaisePropertyChanged(() => LastCheckPackageForDownload);
            }
        }
        public DateTime? LastCheckPackageForImport
        {
            get
            {
                return _entity.LastCheckPackageForImport;
            }
            set
            {
                _entity.LastCheckPackageForImport = value;
                RaisePropertyChanged(() => LastCheckPackageForImport);
            }
        }
        /// <summary>
        /// Both import folder names are validated only while this is true, so every change
        /// re-raises them.
        /// </summary>
        public bool UseImportFromFolder
        {
            get
            {
                return _entity.UseImportFromFolder;
            }
            set
            {
                _entity.UseImportFromFolder = value;
                RaisePropertyChanged(() => UseImportFromFolder);
                RaisePropertyChanged(() => ImportFolderName);
                RaisePropertyChanged(() => ProcessedFolderName);
            }
        }

        /// <summary>
        /// This is not part of the settings entity: the constructor loads it from the local app
        /// settings, and SaveLocalMachineSettings writes it back.
        /// </summary>
        private string _ImportFolderName;
        public string ImportFolderName
        {
            get
            {
                return _ImportFolderName;
            }
            set
            {
                _ImportFolderName = value;
                RaisePropertyChanged(() => ImportFolderName);
            }
        }

        /// <summary>
        /// It must name a different folder than ImportFolderName; see the indexer.
        /// </summary>
        private string _ProcessedFolderName;
        public string ProcessedFolderName
        {
            get
            {
                return _ProcessedFolderName;
            }
            set
            {
                _ProcessedFolderName = value;
                RaisePropertyChanged(() => ProcessedFolderName);
            }
        }

        public DataChangeMode ExportMode
        {
            get
            {
                return (DataChangeMode)_entity.ExportMode;
            }
            set
            {
                _entity.ExportMode = (int)value;
                // The export hours, and the export folder when not exporting to the server, are
                // checked only in Auto mode, so entering Auto re-raises them before ExportMode
                // itself.
                if (ExportMode == DataChangeMode.Auto)
                {
                    RaisePropertyChanged(() => ExportFrom);
                    RaisePropertyChanged(() => ExportTill);
                    if (!UseExportToServer)
                        RaisePropertyChanged(() => ExportFolderName);
                }
                RaisePropertyChanged(() => ExportMode);
            }
        }

        /// <summary>
        /// Held locally like the import folders, and validated only for Auto export to a folder.
        /// </summary>
        private string _ExportFolderName;
        public string ExportFolderName
        {
            get
            {
                return _ExportFolderName;
            }
            set
            {
                _ExportFolderName = value;
                RaisePropertyChanged(() => ExportFolderName);
            }
        }

        public DataChangeMode ImportMode
        {
            get
            {
                return (DataChangeMode)_entity.ImportMode;
            }
            set
            {
                _entity.ImportMode = (int)value;
                // Both Notification and Auto switch folder import on; Auto also re-raises the
                // import hours, which are validated only in that mode.
                if (ImportMode == DataChangeMode.Notification)
                {
                    UseImportFromFolder = true;
                }
                else if (ImportMode == DataChangeMode.Auto)
                {
                    UseImportFromFolder = true;
                    RaisePropertyChanged(() => ImportFrom);
                    RaisePropertyChanged(() => ImportTill);
                }
                RaisePropertyChanged(() => ImportMode);
            }
        }

        /// <summary>
        /// This and the other three hour setters read value.Value, so setting null throws
        /// InvalidOperationException.
        /// </summary>
        public int? ExportFrom
        {
            get
            {
                return _entity.ExportFrom;
            }
            set
            {
                _entity.ExportFrom = value.Value;
                RaisePropertyChanged(() => ExportFrom);
                // ExportTill is re-raised because its check compares both hours: with ExportTill
                // at 8, setting ExportFrom to 8 makes both fields show the equal-values error.
                RaisePropertyChanged(() => ExportTill);
            }
        }
        public int? ExportTill
        {
            get
            {
                return _entity.ExportTill;
            }
            set
            {
                _entity.ExportTill = value.Value;
                RaisePropertyChanged(() => ExportTill);
                RaisePropertyChanged(() => ExportFrom);
            }
        }
        public int? ImportFrom
        {
            get
            {
                return _entity.ImportFrom;
            }
            set
            {
                _entity.ImportFrom = value.Value;
                RaisePropertyChanged(() => ImportFrom);
                RaisePropertyChanged(() => ImportTill);
            }
        }
        public int? ImportTill
        {
            get
            {
                return _entity.ImportTill;
            }
            set
            {
                _entity.ImportTill = value.Value;
                RaisePropertyChanged(() => ImportTill);
                RaisePropertyChanged(() => ImportFrom);
            }
        }
        public bool NoFileExport
        {
            get
            {
                return _entity.NoFileExport;
            }
            set
            {
                _entity.NoFileExport = value;
                RaisePropertyChanged(() => NoFileExport);
            }
        }

        /// <summary>
        /// Computed on each read from MaxSizeForAllExportPackage, and no notification is raised for
        /// it when that limit changes.
        /// </summary>
        public int MaxSizeForAllExportPackage_InBytes
        {
            get
            {
                return ConvertMBToBytes(MaxSizeForAllExportPackage);
            }
        }
        public int MaxSizeForAllImportPackage_InBytes
        {
            get
            {
                return ConvertMBToBytes(MaxSizeForAllImportPackage);
            }
        }
        public int MaxSizeForExportPackage_InBytes
        {
            get
            {
                return ConvertMBToBytes(MaxSizeForExportPackage);
            }
        }
        public int MaxSizeForImportPackage_InBytes
        {
            get
            {
                return ConvertMBToBytes(MaxSizeForImportPackage);
            }
        }

        public UI_ADESettingsForAdmin(DBServices.ADESettings entity)
            : base(entity)
        {
            // The folder names start equal to the stored ones, so WasLocalMachineSettingsChanged
            // reports no change until the user edits them.
            ImportFolderName = ModuleSettings.UserSettings.CommonAppSettings.ImportFolderName;
            ProcessedFolderName = ModuleSettings.UserSettings.CommonAppSettings.ProcessedFolderName;
            ExportFolderName = ModuleSettings.UserSettings.CommonAppSettings.ExportFolderName;
        }
        public bool WasLocalMachineSettingsChanged()
        {
            // string.Compare is case-sensitive, so "C:\Import" and "c:\import" count as a change,
            // while two nulls compare as equal.
            if (string.Compare(ImportFolderName, ModuleSettings.UserSettings.CommonAppSettings.ImportFolderName) != 0
                || string.Compare(ProcessedFolderName, ModuleSettings.UserSettings.CommonAppSettings.ProcessedFolderName) != 0)
                return true;
            if (string.Compare(ExportFolderName, ModuleSettings.UserSettings.CommonAppSettings.ExportFolderName) != 0)
                return true;
            return false;
        }
        public bool SaveLocalMachineSettings(out bool changesHaveBeenMade)
        {
            // This is computed before the assignments below, because after them every comparison
            // would be equal.
            changesHaveBeenMade = WasLocalMachineSettingsChanged();
            ModuleSettings.UserSettings.CommonAppSettings.ImportFolderName = ImportFolderName;
            ModuleSettings.UserSettings.CommonAppSettings.ProcessedFolderName = ProcessedFolderName;
            ModuleSettings.UserSettings.CommonAppSettings.ExportFolderName = ExportFolderName;
            // The return value is the result of Save, while changesHaveBeenMade only tells whether
            // the folder names differed beforehand.
            return ModuleSettings.UserSettings.CommonAppSettings.Save();
        }

        /// <summary>
        /// Validation by bound property name returns null for valid or an error text otherwise.
        /// Each rule applies only in the mode that uses the field, which is why setters re-raise
        /// the fields that depend on them.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "ImportFolderName":
                        // With folder import off the field is unused, so it is not checked.
                        if (UseImportFromFolder == false) return null;
                        return MVVMHelper.Validators.ValidatorVM.CheckOnIsDirectoryExist(ImportFolderName, true);

                    case "ProcessedFolderName":
                        if (UseImportFromFolder == false) return null;
                        var resultStr1 = MVVMHelper.Validators.ValidatorVM.CheckOnIsDirectoryExist(ProcessedFolderName, true);
                        if (resultStr1 != null) return resultStr1;
                        // This is an exact string comparison, so "D:\In" and "D:\In\" count as
                        // different folders.
                        if (string.Compare(ProcessedFolderName, ImportFolderName) == 0) return ImportExport.Properties.Resources.txtOtherFolder;
                        return null;

                    case "ExportFolderName":
                        // Checked only when Auto mode writes to a folder rather than to the
                        // server.
                        if (ExportMode == DataChangeMode.Auto && (UseExportToServer == false))
                            return MVVMHelper.Validators.ValidatorVM.CheckOnIsDirectoryExist(ExportFolderName, true);
                        return null;
                    case "ExportFrom":
                        if (ExportMode == DataChangeMode.Auto)
                        {
                            // Hours must lie in 0 to 23 and the two hours must differ, with the
                            // range error returned first: From 22 with Till 6 passes, but From 8
                            // with Till 8 fails.
                            string result = MVVMHelper.Validators.ValidatorVM.Int_CheckOnInRange(ExportFrom.Value, 0, 23);
                            if (result != null) return result;
                            return (ExportFrom.Value == ExportTill.Value) ? ImportExport.Properties.Resources.erNoEquelValues : null;
                        }
                        return null;
                    case "ExportTill":
                        if (ExportMode == DataChangeMode.Auto)
                        {
                            string result = MVVMHelper.Validators.ValidatorVM.Int_CheckOnInRange(ExportTill.Value, 0, 23);
                            if (result != null) return result;
                            return (ExportFrom.Value == ExportTill.Value) ? ImportExport.Properties.Resources.erNoEquelValues : null;
                        }
                        return null;
                    // The import hours follow the same rules as the export hours, checked while
                    // ImportMode is Auto.
                    case "ImportFrom":
                        if (ImportMode == DataChangeMode.Auto)
                        {
                            string result = MVVMHelper.Validators.ValidatorVM.Int_CheckOnInRange(ImportFrom.Value, 0, 23);
                            if (result != null) return result;
                            return (ImportFrom.Value == ImportTill.Value) ? ImportExport.Properties.Resources.erNoEquelValues : null;
                        }
                        return null;
                    case "ImportTill":
                        if (ImportMode == DataChangeMode.Auto)
                        {
                            string result = MVVMHelper.Validators.ValidatorVM.Int_CheckOnInRange(ImportTill.Value, 0, 23);
                            if (result != null) return result;
                            return (ImportFrom.Value == ImportTill.Value) ? ImportExport.Properties.Resources.erNoEquelValues : null;
                        }
                        return null;
                    case "CheckDataForExportPeriod":
                        // A period is required only in Notification mode, and None counts as not
                        // entered.
                        if (ExportMode == DataChangeMode.Notification)
                        {
                            if (CheckDataForExportPeriod == ADEPeriodVariantValue.None)
                                return Resources.Properties.Resources.txtEnterData;
                        }
                        return null;
                    case "CheckPackageForImportPeriod":
                        if (ImportMode == DataChangeMode.Notification)
                        {
                            if (CheckPackageForImportPeriod == ADEPeriodVariantValue.None)
                                return Resources.Properties.Resources.txtEnterData;
                        }
                        return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Lets other code refresh binding and validation of the three folder names without
        /// changing them.
        /// </summary>
        internal void RaiseFolderProperties()
        {
            RaisePropertyChanged(() => ImportFolderName);
            RaisePropertyChanged(() => ProcessedFolderName);
            RaisePropertyChanged(() => ExportFolderName);
        }

        private int ConvertMBToBytes(int? size)
        {
            // Null and 0 both give 0; otherwise, for example, 10 MB gives 10 * 1024 * 1024 =
            // 10485760 bytes.
            if (!size.HasValue || size.Value == 0)
                return 0;
            return size.Value * 1024 * 1024;
        }
    }
}
