/*
 * Exposes the system administrator's exchange connection settings: the computer allowed to use
 * advanced exchange, and the server path, user name and password for server exchange. Most
 * properties write through to the settings entity from the base class. UseAdvancedDataExchange is
 * held in this object instead, and the constructor switches it on when a computer name is stored.
 * Turning a switch off cascades into dependent flags and exchange modes, which are written
 * straight to the entity. The indexer requires the connection fields only while the switch that
 * uses them is on.
 */
using ImportExport.Properties;

namespace ImportExport.UI
{
    public class UI_ADESettingsForSysAdmin : UI_ADESettings
    {
        public string ComputerName
        {
            get
            {
                return _entity.ComputerName;
            }
            set
            {
                _entity.ComputerName = value;
                RaisePropertyChanged(() => ComputerName);
            }
        }

        public string ServerPath
        {
            get
            {
                return _entity.ServerPath;
            }
            set
            {
                _entity.ServerPath = value;
                RaisePropertyChanged(() => ServerPath);
            }
        }

        public string UserName
        {
            get
            {
                return _entity.UserName;
            }
            set
            {
                _entity.UserName = value;
                RaisePropertyChanged(() => UserName);
            }
        }

        public string Password
        {
            get
            {
                return _entity.Password;
            }
            set
            {
                _entity.Password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        public bool UseServerDataExchange
        {
            get
            {
                return _entity.UseServerDataExchange;
            }
            set
            {
                if (_entity.UseServerDataExchange != value)
                    _entity.UseServerDataExchange = value;
                // Turning server exchange off also ends server export and import, and an Auto
                // export to the server falls back to Notification. These writes go straight to the
                // entity, so no notification is raised for them here.
                if (!UseServerDataExchange)
                {
                    if (_entity.UseExportToServer && _entity.ExportMode == (int)DataChangeMode.Auto)
                    {
                        if (_entity.ExportMode != (int)DataChangeMode.Notification)
                        {
                            _entity.ExportMode = (int)DataChangeMode.Notification;
                        }
                    }
                    if (_entity.UseExportToServer)
                        _entity.UseExportToServer = false;
                    if (_entity.UseImportFromServer)
                        _entity.UseImportFromServer = false;
                }
                RaisePropertyChanged(() => UseServerDataExchange);
            }
        }

        private bool _UseAdvancedDataExchange;
        public bool UseAdvancedDataExchange
        {
            get
            {
                return _UseAdvancedDataExchange;
            }
            set
            {
                _UseAdvancedDataExchange = value;
                // This runs when the switch is turned off, and also when it is turned on with no
                // computer name. The name is cleared, server exchange goes off through its setter
                // with that setter's own cascade, and both modes go to Notification. The field
                // keeps whatever value was set.
                if (!value || string.IsNullOrEmpty(ComputerName))
                {
                    ComputerName = null;
                    UseServerDataExchange = false;
                    if (_entity.ExportMode != (int)DataChangeMode.Notification)
                        _entity.ExportMode = (int)DataChangeMode.Notification;
                    if (_entity.ImportMode != (int)DataChangeMode.Notification)
                        _entity.ImportMode = (int)DataChangeMode.Notification;
                }
                RaisePropertyChanged(() => UseAdvancedDataExchange);
            }
        }

        private string _ThisComputerName;
        /// <summary>
        /// This is true only when a computer name is stored and equals this machine's host name,
        /// compared case-sensitively. The host name is looked up once and cached.
        /// </summary>
        public bool ThisComputerAllowed
        {
            get
            {
                if (string.IsNullOrEmpty(ComputerName))
                    return false;
                if (string.IsNullOrEmpty(_ThisComputerName))
                    _ThisComputerName = BaseLib.NetworkManager.GetHostName();
                return string.Compare(_ThisComputerName, ComputerName) == 0;
            }
        }

        public UI_ADESettingsForSysAdmin(DBServices.ADESettings entity)
            : base(entity)
        {
            // This restores the switch from stored data; with a name present, the setter's reset
            // branch does not run.
            if (!string.IsNullOrEmpty(ComputerName))
                UseAdvancedDataExchange = true;
        }

        /// <summary>
        /// Each connection field is checked only while its switch is on, with bounds 1 and 1500;
        /// otherwise null is returned, which counts as valid.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "ComputerName":
                        if (UseAdvancedDataExchange)
                            return MVVMHelper.Validators.ValidatorVM.String_CheckOnEmpty(ComputerName, 1, 1500);
                        break;
                    case "ServerPath":
                        if (UseServerDataExchange)
                            return MVVMHelper.Validators.ValidatorVM.String_CheckOnEmpty(ServerPath, 1, 1500);
                        break;
                    case "UserName":
                        if (UseServerDataExchange)
                            return MVVMHelper.Validators.ValidatorVM.String_CheckOnEmpty(UserName, 1, 1500);
                        break;
                    case "Password":
                        if (UseServerDataExchange)
                            return MVVMHelper.Validators.ValidatorVM.String_CheckOnEmpty(Password, 1, 1500);
                        break;
                }
                return null;
            }
        }
    }
}
