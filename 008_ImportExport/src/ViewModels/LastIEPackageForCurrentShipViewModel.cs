/*
 * Exposes the creation date and number of one package record so a view can bind to them.
 * OnCurrentVesselChanged copies the ship from the shared module and then loads; Reload loads again
 * using the ship already held. The module type decides the query: a ship-type module fetches the
 * last export package from the ship and ignores Ship, and otherwise the last import package for
 * Ship is fetched, or none when Ship is null.
 */
namespace ImportExport.ViewModels
{
    using System;
    using System.Linq.Expressions;

    using DBServices.UsualEntity;

    using ImportExport.Managers;

    using Microsoft.Practices.Prism.ViewModel;

    using Shared;

    public class LastIEPackageForCurrentShipViewModel : NotificationObject
    {
        private DBServices.UsualEntity.Ship _Ship;

        /// <summary>
        /// The only state the three read-only properties derive from, so each load has to raise
        /// notifications for all of them.
        /// </summary>
        private ExportImportPackage _lastImportPackage { get; set; }

        public DateTime? CreateDate
        {
            get
            {
                // .Date drops the time of day, so a package created at 14:30 shows as midnight of
                // the same day.
                return this.HasPackage ? (DateTime?)this._lastImportPackage.CreateDate.Date : null;
            }
        }

        public int? Number
        {
            get
            {
                return this.HasPackage ? (int?)this._lastImportPackage.Number : null;
            }
        }

        public bool HasPackage
        {
            get
            {
                return this._lastImportPackage != null;
            }            
        }

        public Ship Ship
        {
            get
            {
                return this._Ship;
            }

            set
            {
                // Setting Ship does not load anything by itself; a load happens only through
                // Reload or OnCurrentVesselChanged.
                this._Ship = value;
                this.RaisePropertyChanged(() => Ship);                
            }
        }
        
        public LastIEPackageForCurrentShipViewModel()
        {
        }

        
        public bool Reload()
        {
            return this.loadLastExportPackageFromShip();
        }
        
        public void OnCurrentVesselChanged()
        {
            this.Ship = Shared.Module.CurrentShip;
            this.loadLastExportPackageFromShip();
        }

        private bool loadLastExportPackageFromShip()
        {
            if (BaseLib.AppManager.CommonInfo.Module_IsTypeShip)
                _lastImportPackage = ImportInfoManager.GetLastExportPackageFromShip();
            else
                _lastImportPackage = this.Ship == null ? null : ImportInfoManager.GetLastImportPackageByShip(this.Ship);

            this.RaisePropertyChanged(() => this.HasPackage);
            this.RaisePropertyChanged(() => this.CreateDate);
            this.RaisePropertyChanged(() => this.Number);

            // True when a package was found, so a caller of Reload can tell whether anything is
            // there to show.
            return this._lastImportPackage != null;
        }       
    }
}
