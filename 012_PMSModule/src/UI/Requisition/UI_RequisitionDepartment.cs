/*
 * Wraps a requisition department entity for UI binding. Name and IsActive read and write straight
 * through to the wrapped entity and raise change notifications, while change history, export,
 * deactivation and usage checks are handed to the entity. Validation comes through a column-name
 * indexer.
 */
using DBServices.EDM;
using ViewModelBaseSolutions.UIEntityHelper;
using MVVMHelper.Validators;
using DBServices.PMS.Requisition;
using DBServices;

namespace PMSModule.UI.Requisition
{
    public class UI_RequisitionDepartment : UI_ChangingEntity<PMS_RequisitionDepartment>
    {
        #region Public Properties

        public string Name
        {
            get => _entity.Name;
            set
            {
                _entity.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public bool IsActive 
        { 
            get => _entity.IsActive;
            set 
            { 
                _entity.IsActive = value; 
                RaisePropertyChanged(() => IsActive); 
            } 
        }

        public IChangeInfo ChangeInfo => _entity.ChangeInfoForViewing;

        #endregion

        #region Constructors

        public UI_RequisitionDepartment() { }
        /// <summary>
        /// Builds a new entity from the id and passes it on to the entity constructor.
        /// </summary>
        public UI_RequisitionDepartment(int id) : this(new PMS_RequisitionDepartment(id)) { }
        public UI_RequisitionDepartment(PMS_RequisitionDepartment entity) : base(entity) { }

        #endregion

        public void LoadChangeInfo()
        {
            // ChangeInfo only reflects this load once it has run, so the notification that follows
            // lets bound views reread it.
            _entity.LoadChangeInfoForView(true, true);
            RaisePropertyChanged(() => ChangeInfo);
        }

        public bool WasEverExported() => _entity.WasEverExported();

        public bool SetUnActive() => _entity.SetUnActive();
        public bool IsUsedInReq() => _entity.IsUsedInReq();

        /// <summary>
        /// List displays show the department name.
        /// </summary>
        public override string ToString() => Name;

        #region Validation

        public override string this[string columnName]
        {
            get
            {
                // Only "Name" is checked, using String_CheckOnEmpty with the bounds 1 and 1500.
                // Every other column returns null, so it reports no error.
                switch (columnName)
                {
                    case "Name":
                        return ValidatorVM.String_CheckOnEmpty(Name, 1, 1500);

                }
                return null;
            }
        }

        #endregion

    }
}
