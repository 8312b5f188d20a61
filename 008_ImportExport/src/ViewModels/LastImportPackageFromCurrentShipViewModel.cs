/*
 * Prism view model that exposes the last import package for the current vessel.
 * OnCurrentVesselChanged copies Shared.Module.CurrentShip into _ship and reloads, while Reload
 * repeats the lookup for the stored ship. Each load replaces the package and raises change
 * notifications for HasPackage, CreateDate and Number, all of which read that package.
 */
using System;
using DBServices.UsualEntity;
using ImportExport.Managers;
using BaseApplicationClasses;
using Microsoft.Practices.Prism.ViewModel;
using Shared;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace ImportExport.ViewModels
{
    /// <summary>
    /// ViewModel to package control
    /// </summary>
    public class LastImportPackageFromCurrentShipViewModel : NotificationObject
    {
        /// <summary>
        /// Create date for package
        /// </summary>
        public DateTime? CreateDate
        {
            get
            {
                if (!HasPackage)
                    return null;
                // Date drops the time of day, so the view receives midnight of the creation day.
                return _lastImportPackage.CreateDate.Date;
            }
        }

        /// <summary>
        /// Number of package
        /// </summary>
        public int? Number
        {
            get
            {
                if (!HasPackage)
                    return null;
                return _lastImportPackage.Number;
            }
        }

        /// <summary>
        /// Flag next package exists
        /// </summary>
        public Boolean HasPackage
        {
            get { return _lastImportPackage != null; }
        }

        #region Internal vars

        /// <summary>
        /// Backing field for _lastImportPackage; that private property only forwards to it.
        /// </summary>
        private ExportImportPackage _lastShipImportPackage;

        /// <summary>
        /// Last imported package
        /// </summary>
        private ExportImportPackage _lastImportPackage
        {
            get { return _lastShipImportPackage; }
            set { _lastShipImportPackage = value; }
        }

        /// <summary>
        /// Ship to select
        /// </summary>
        private Ship _ship { get; set; }

        #endregion Internal vars

        public LastImportPackageFromCurrentShipViewModel() { }

        #region Public methods

        /// <summary>
        /// Before OnCurrentVesselChanged has run, _ship is null, so Reload clears the package and
        /// returns false.
        /// </summary>
        public bool Reload()
        {
            return loadLastShipImportPackage();
        }

        public void OnCurrentVesselChanged()
        {
            _ship = Shared.Module.CurrentShip;
            loadLastShipImportPackage();
        }

        #endregion Public methods

        #region Private methods

        private bool loadLastShipImportPackage()
        {
            // With no ship the package is set to null rather than kept, so the getters report no
            // package.
            _lastImportPackage = _ship != null ? ImportInfoManager.GetLastImportPackageByShip(_ship) : null;

            // All three notifications are raised on every load, even when the package is
            // unchanged, because each getter derives from the same field.
            RaisePropertyChanged(() => HasPackage);
            RaisePropertyChanged(() => CreateDate);
            RaisePropertyChanged(() => Number);

            // True only when a package was found; OnCurrentVesselChanged ignores this result.
            return _lastImportPackage != null;
        }

        #endregion Private methods
    }
}
