/*
 * Backs the update-settings dialog, which only edits existing settings: every adding member throws
 * NotSupportedException. The nested ProgramUpdateSettingsViewModel wraps the service settings
 * (folder, port) and the application update settings (NeedUpdate), loading them fresh on each
 * construction. Comparisons with the stored state are therefore made by building a new instance
 * and reading its values. Saving writes both settings objects, then restarts the update service
 * when the port changed or the service isn't running, and reports a failed restart to the user.
 */
using BaseApplicationClasses.Helpers;
using BaseLib;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Linq.Expressions;
using ViewModelBaseSolutions.ModifyVM;

namespace BaseApplicationClasses.ViewModels
{
    internal class ProgramUpdateSettingsModifyViewModel: ModifyOnWindowTViewModel<ProgramUpdateSettingsModifyViewModel.ProgramUpdateSettingsViewModel>
    {
        public DelegateCommand ChooseFolderCommand { get; private set; }

        /// <summary>
        /// Service state read at construction and updated after each restart attempt in Save, where
        /// it decides whether a restart is needed.
        /// </summary>
        private bool _IsServiceRunning;
        public bool IsServiceRunning
        {
	        get { return _IsServiceRunning; }
	        set 
            {
                _IsServiceRunning = value;
                RaisePropertyChanged(() => IsServiceRunning);
            }
        }

        public ProgramUpdateSettingsModifyViewModel()
            : base(null, null)
        {
            ChooseFolderCommand = new DelegateCommand(ChooseFolder);
			Initialize_ActionEdit();
            IsServiceRunning = UpdateProgramHelper.IsServiceRunning();
        }

        private void ChooseFolder()
        {
            // A null result leaves the current folder unchanged.
            string path = FileDialogManager.ChooseDirectory(ModifyTModel.UpdateFolder, true, Properties.Resources.txtFolderForUpdates);
            if (path != null)
                ModifyTModel.UpdateFolder = path;
        }

        #region private methods

        protected override bool WasAddingTModelChanged()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Compares the edited values against a freshly loaded copy of the stored settings. Folders
        /// that are null, empty or whitespace all count as equal: edited "" against stored null is
        /// no change, while edited "X" against stored null is a change, because CompareTo(null) is
        /// non-zero.
        /// </summary>
        protected override bool WasEdittingTModelChanged()
        {
            ProgramUpdateSettingsViewModel row = new ProgramUpdateSettingsViewModel();

            if(ModifyTModel.Port.CompareTo(row.Port) != 0)
                return true;
            
            if (!string.IsNullOrWhiteSpace(ModifyTModel.UpdateFolder))
            {
                if(ModifyTModel.UpdateFolder.CompareTo(row.UpdateFolder) != 0)
                    return true;
            }
            else if(!string.IsNullOrWhiteSpace(row.UpdateFolder))
                return true;

            if(ModifyTModel.NeedUpdate.CompareTo(row.NeedUpdate) != 0)
                return true;

            return false;
        }

        protected override ProgramUpdateSettingsViewModel GetTModelForAdding()
        {
            throw new NotSupportedException();
        }

        protected override ProgramUpdateSettingsViewModel GetTModelForEditing()
        {
            return new ProgramUpdateSettingsViewModel();
        }
        #endregion

        protected override bool Add(ProgramUpdateSettingsViewModel obj)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The port is compared before ModifyTModel.Save, since afterwards the stored port equals
        /// the edited one. Example: stored 8000, edited 8001 means serviceNeedReStart is true.
        /// </summary>
        protected override bool Save(ProgramUpdateSettingsViewModel obj, out bool changesHaveBeenMade)
        {
            ProgramUpdateSettingsViewModel tModel = new ProgramUpdateSettingsViewModel();
            bool serviceNeedReStart  = (ModifyTModel.Port.CompareTo(tModel.Port) != 0);

            bool res = ModifyTModel.Save();
            if (res)
            {
                // With an unchanged port and a running service, no restart is made. Otherwise
                // RestartService's result becomes both the return value and changesHaveBeenMade,
                // so a failed restart makes Save return false after the settings were written.
                if (!serviceNeedReStart && IsServiceRunning)
                {
                    changesHaveBeenMade = true;
                    return true;
                }
                else
                {
                    IsServiceRunning = UpdateProgramHelper.RestartService();
                    changesHaveBeenMade = IsServiceRunning;
                    if (!IsServiceRunning)
                        UIMessager.Services.Message.MsgError.Show(Properties.ResourcesMsg.mErReStartService);
                    return IsServiceRunning;
                }
            }
            else
            {
                changesHaveBeenMade = false;
                return false;
            }
        }

        #region ProgramUpdateSettingsViewModel

        /// <summary>
        /// Setters write straight into the loaded settings objects. When a settings object failed
        /// to load, its getters return false, null or 0, and its setters only raise the change
        /// notification.
        /// </summary>
        public class ProgramUpdateSettingsViewModel : ViewModelBaseSolutions.UIEntityHelper.NotificationObjectWithDataErrorInfo
        {
            BaseLib.Project_features.ProgramUpdates.SUS_Settings _ServiceSettings;
            BaseLib.Project_features.ProgramUpdates.US_Settings _AppUpdateSettings;

            public bool NeedUpdate
            {
                get { return _AppUpdateSettings != null && _AppUpdateSettings.NeedUpdate; }
                set
                {
                    if(_AppUpdateSettings != null)
                        _AppUpdateSettings.NeedUpdate = value;
                    RaisePropertyChanged(() => NeedUpdate);
                }
            }

            public string UpdateFolder
            {
                get { return _ServiceSettings != null ? _ServiceSettings.UpdateFolder : null; }
                set
                {
                    if (_ServiceSettings != null)
                        _ServiceSettings.UpdateFolder = value;
                    RaisePropertyChanged(()=>UpdateFolder);
                }
            }

            public int Port
            {
                get { return _ServiceSettings != null ? _ServiceSettings.Port : 0; }
                set
                {
                    if (_ServiceSettings != null)
                        _ServiceSettings.Port = value;
                    RaisePropertyChanged(()=>Port);
                }
            }

            public string Version
            {
                // Always "1.0".
                get { return string.Format("{0}.0", 1); }
            }

            public bool Save()
            {
                // Nothing is saved unless both settings objects loaded. The service settings are
                // saved first, and because && short-circuits, the application settings are saved
                // only if that succeeds.
                if (_ServiceSettings == null || _AppUpdateSettings == null) return false;
                return (_ServiceSettings.Save() && _AppUpdateSettings.Save());
            }

            #region ctor
            public ProgramUpdateSettingsViewModel()
            {
                _ServiceSettings = BaseLib.Project_features.ProgramUpdates.SUS_Settings.GetCurrentSettings();
                _AppUpdateSettings = BaseLib.Project_features.ProgramUpdates.US_Settings.GetCurrentSettings();
            }
            #endregion

            /// <summary>
            /// UpdateFolder is checked with the arguments 1 and 1500. Port must lie within
            /// AvailablePortManager's range and then be free. Any other column reports no error.
            /// </summary>
            public override string this[string columnName]
            {
                get
                {
                    string error;

                    switch (columnName)
                    {
                        case "UpdateFolder":
                            return MVVMHelper.Validators.ValidatorVM.String_CheckOnEmpty(UpdateFolder, 1, 1500);
                        case "Port":
                            error = MVVMHelper.Validators.ValidatorVM.Int_CheckOnInRange(Port,
                                                                                         AvailablePortManager.MinPortRange,
                                                                                         AvailablePortManager.MaxPortRange);
                            if (error != null)
                                return error;

                            return CheckPort() ? null : Properties.Resources.txtBusyPort;
                    }

                    return null;
                }
            }

            /// <summary>
            /// The currently stored port passes without a check, so keeping the saved port is not
            /// flagged as busy; any other port must be reported available.
            /// </summary>
            private bool CheckPort()
            {
                ProgramUpdateSettingsViewModel row = new ProgramUpdateSettingsViewModel();
                if (Port.CompareTo(row.Port) == 0) return true;
                return AvailablePortManager.IsPortAvailable(Port);
            }
        }

        #endregion
    }
}
