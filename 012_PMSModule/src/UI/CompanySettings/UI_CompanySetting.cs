using DBServices.PMS;
using MVVMHelper.Validators;
using ViewModelBaseSolutions.UIEntityHelper;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace PMSModule.UI.CompanySettings
{
    /// <summary>
    /// Настройки компании (one record) with the company logo, for the settings window, the cached
    /// PMSCompanySetting and the reports.
    /// </summary>
    public class UI_CompanySetting : UI_ChangingEntity<PMS_CompanySetting>
    {
        private UI_File<PMS_CompanySettingLogoFileInfo> _Logo;

        #region Properties
        /// <summary>
        /// Префикс номеров заявок компании
        /// </summary>
        public string Prefix
        {
            get { return _entity.Prefix; }
            set
            {
                _entity.Prefix = value;
                RaisePropertyChanged(() => Prefix);
            }
        }

        public bool IsHideFullPath
        {
            get { return _entity.IsHideFullPath; }
            set
            {
                _entity.IsHideFullPath = value;
                RaisePropertyChanged(() => IsHideFullPath);
            }
        }

        /// <summary>
        /// The settings window's "display full path to object" box: the opposite of IsHideFullPath.
        /// </summary>
        public bool IsShowFullPath
        {
            get { return !IsHideFullPath; }
            set { IsHideFullPath = !value; }
        }

        public bool DisallowMinNumberOnShip
        {
            get { return _entity.DisallowMinNumberOnShip; }
            set
            {
                _entity.DisallowMinNumberOnShip = value;
                RaisePropertyChanged(() => DisallowMinNumberOnShip);
            }
        }

        public bool UseLastExportDate
        {
            get { return _entity.UseLastExportDate; }
            set
            {
                _entity.UseLastExportDate = value;
                RaisePropertyChanged(() => UseLastExportDate);
            }
        }

        /// <summary>
        /// Stored logo of the settings; null when there is none.
        /// </summary>
        public UI_File<PMS_CompanySettingLogoFileInfo> Logo
        {
            get { return _Logo; }
            set
            {
                _Logo = value;
                RaisePropertyChanged(() => Logo);
            }
        }
        #endregion

        #region Init
        public UI_CompanySetting() : base() { }

        public UI_CompanySetting(PMS_CompanySetting entity) : base(entity)
        {
            if (entity.Logo != null)
                _Logo = new UI_File<PMS_CompanySettingLogoFileInfo>(entity.Logo);
        }
        #endregion

        /// <summary>
        /// Loads the logo's data for printing, unless there is no logo or it is loaded already.
        /// </summary>
        public void LoadLogo()
        {
            if (Logo != null && !Logo.IsFileDateLoaded)
                Logo.LoadFileData();
        }

        /// <summary>
        /// Adds the settings with the new logo (or none) in one transaction.
        /// </summary>
        public void Add(UI_File<PMS_CompanySettingLogoFileInfo> logo)
        {
            if (logo != null) logo.ApplyFileDataForSaving();
            _entity.AddComplex(logo != null ? logo.GetEntity() : null);
            Logo = logo;
        }

        /// <summary>
        /// Saves the settings; logo - a new logo to add, logoForDel - a stored logo to delete.
        /// Returns whether the settings themselves were changed.
        /// </summary>
        public bool Save(UI_File<PMS_CompanySettingLogoFileInfo> logo, UI_File<PMS_CompanySettingLogoFileInfo> logoForDel)
        {
            if (logo != null) logo.ApplyFileDataForSaving();
            // A new logo (Id 0) is added by the settings; a stored one is saved as the settings' own.
            _entity.Logo = logo != null && logo.Id != 0 ? logo.GetEntity() : Logo != null ? Logo.GetEntity() : null;
            bool wasChanged = _entity.SaveComplex(logo != null && logo.Id == 0 ? logo.GetEntity() : null,
                logoForDel != null ? logoForDel.GetEntity() : null);
            if (logoForDel != null && (Logo == null || Logo.Id == logoForDel.Id)) Logo = null;
            if (logo != null) Logo = logo;
            return wasChanged;
        }

        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Prefix": return string.IsNullOrEmpty(Prefix) ? null : ValidatorVM.String_CheckOnEmpty(Prefix, 1, 10);
                    default: return null;
                }
            }
        }
    }
}
