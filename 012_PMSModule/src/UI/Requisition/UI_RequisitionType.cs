/*
 * Wraps a requisition type for editing in the UI. Name and IsActive pass through to the entity and
 * raise change notifications, and the indexer validates Name. ChangeInfo exposes the entity's
 * change data after LoadChangeInfo. The export check, usage check and deactivation methods return
 * the entity's results unchanged.
 */
using System.Linq.Expressions;
using DBServices;
using DBServices.PMS.Requisition;
using MVVMHelper.Validators;
using ViewModelBaseSolutions.UIEntityHelper;

namespace PMSModule.UI.Requisition
{
    public class UI_RequisitionType : UI_ChangingEntity<PMS_RequisitionType>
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
        /// Writes straight to the entity; nothing here saves the value.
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
        public UI_RequisitionType() : base()
        {
        }
        /// <summary>
        /// Creates the entity from the id and passes it on to the entity constructor.
        /// </summary>
        public UI_RequisitionType(int id) : this(new PMS_RequisitionType(id))
        {

        }
        public UI_RequisitionType(PMS_RequisitionType entity) : base(entity)
        {

        }
        #endregion

        /// <summary>
        /// The notification follows the load so views bound to ChangeInfo read the loaded data.
        /// </summary>
        public void LoadChangeInfo()
        {
            _entity.LoadChangeInfoForView();
            RaisePropertyChanged(() => ChangeInfo);
        }
        public bool WasEverExported()
        {
            return _entity.WasEverExported();
        }
        /// <summary>
        /// Returns the entity's result unchanged and raises no IsActive notification here.
        /// </summary>
        public bool SetUnActive()
        {
            return this._entity.SetUnActive();
        }
        /// <summary>
        /// The usage check runs in the entity; this wrapper only forwards its answer.
        /// </summary>
        public bool IsUsedInReq()
        {
            return this._entity.IsUsedInReq();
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
