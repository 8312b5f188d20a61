/*
 * Wraps a requisition destination entity for the view model layer, exposing its name and active
 * flag with change notification. Queries about export history and use in requisitions, as well as
 * deactivation, are delegated to the entity. Change info is loaded for viewing on demand, and the
 * Name column is validated with the shared string check.
 */
using System.Linq.Expressions;
using DBServices.PMS.Requisition;
using ViewModelBaseSolutions;
using ViewModelBaseSolutions.UIEntityHelper;

namespace PMSModule.UI.Requisition
{
    public class UI_RequisitionDestination: UI_ChangingEntity<PMS_RequisitionDestination>
    {
        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value;  RaisePropertyChanged(() => Name);  }
        }
        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        public DBServices.IChangeInfo ChangeInfo
        {
            get { return _entity.ChangeInfoForViewing; }
        }

        public UI_RequisitionDestination() : base()
        {
        }
        /// <summary>
        /// Builds a new entity from the id and wraps it through the entity constructor.
        /// </summary>
        public UI_RequisitionDestination(int id) : this(new PMS_RequisitionDestination(id))
        {
        }
        public UI_RequisitionDestination(PMS_RequisitionDestination entity) : base(entity)
        {
        }

        public void LoadChangeInfo()
        {
            // The change info for viewing is loaded first, so the notification that follows lets
            // bindings read the freshly loaded value.
            _entity.LoadChangeInfoForView(true, true);
            RaisePropertyChanged(() => ChangeInfo);
        }

        public bool WasEverExported()
        {
            return _entity.WasEverExported();
        }

        public bool  SetUnActive()
        {
            return _entity.SetUnActive();
        }

        public bool IsUsedInReq()
        {
            return _entity.IsUsedInReq();
        }

        /// <summary>
        /// Text display of the wrapper shows the destination name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case nameof(Name):
                        // Name is checked by the shared empty-string validator with bounds 1 and
                        // 1500; other columns return null.
                        return MVVMHelper.Validators.ValidatorVM.String_CheckOnEmpty(Name, 1, 1500);
                }
                return null;
            }
        }
    }
}
