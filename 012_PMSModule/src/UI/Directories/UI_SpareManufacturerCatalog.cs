/*
 * Wraps a spare-manufacturer catalog entry for editing in the UI. Name and IsActive pass through
 * to the entity and raise change notifications. The indexer validates Name. The other methods
 * forward to the entity: loading change info, export and usage checks, and deactivation. Their
 * bool results come back unchanged, and only LoadChangeInfo raises a notification.
 */
using DBServices;
using DBServices.PMS;
using ViewModelBaseSolutions.UIEntityHelper;
using System.Linq.Expressions;
using MVVMHelper.Validators;

namespace PMSModule.UI.Directories
{
    public class UI_SpareManufacturerCatalog : UI_ChangingEntity<PMS_SpareManufacturerCatalog>
    {
        #region Properties

        #region Base
        public string Name
        {
            get { return _entity.Name; }
            set
            {
                _entity.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }
        /// <summary>
        /// Writes straight to the entity; nothing here saves the change.
        /// </summary>
        public bool IsActive
        {
            get { return _entity.IsActive; }
            set
            {
                _entity.IsActive = value;
                RaisePropertyChanged(() => IsActive);
            }
        }
        #endregion
        public IChangeInfo ChangeInfo { get { return _entity.ChangeInfoForViewing; } }

        #endregion

        #region Init
        public UI_SpareManufacturerCatalog() : base()
        {
        }
        /// <summary>
        /// Creates the entity from the id, then reuses the entity constructor.
        /// </summary>
        public UI_SpareManufacturerCatalog(int id) : this(new PMS_SpareManufacturerCatalog(id))
        {

        }
        public UI_SpareManufacturerCatalog(PMS_SpareManufacturerCatalog entity) : base(entity)
        {

        }
        #endregion

        /// <summary>
        /// Raises ChangeInfo after the entity loads it, so bindings pick up the loaded data.
        /// </summary>
        public void LoadChangeInfo()
        {
            _entity.LoadChangeInfoForView();
            RaisePropertyChanged(() => ChangeInfo);
        }
        public bool WasEverExported()
        {
            return this._entity.WasEverExported();
        }
        /// <summary>
        /// Returns the entity's result unchanged. No IsActive notification is raised here, so bound
        /// views show the new state only once they re-read it.
        /// </summary>
        public bool SetUnActive()
        {
            return this._entity.SetUnActive();
        }
        /// <summary>
        /// Forwarded to the entity as is; the wrapper adds no caching.
        /// </summary>
        public bool IsUsedInSpareLib()
        {
            return this._entity.IsUsedInSpareLib();
        }

        public override string ToString()
        {
            return Name;
        }

        #region Validation
        /// <summary>
        /// Only Name is checked, with the bounds 1 and 1500. Any other column returns null, so it
        /// reports no error.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Name": return ValidatorVM.String_CheckOnEmpty(Name, 1, 1500);
                    default: return null;
                }
            }
        }
        #endregion
    }
}
