/*
 * Bindable wrapper around an MRV_Port entity. Each property reads and writes the entity's field
 * and raises a change notification, and the remaining methods pass straight to the entity.
 * Validation for bound views comes through the indexer.
 */
using DBServices;
using DBServices.EDM;
using ViewModelBaseSolutions.UIEntityHelper;
using DBServices.MRV;
using MVVMHelper.Validators;
using ViewModelBaseSolutions;

namespace MRVModule.UI.Directories
{
    public class UI_Port : UI_ChangingEntity<MRV_Port>
    {
        public string Name
        {
            get
            {
                return _entity.Name;
            }
            set
            {
                _entity.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }
        public bool IsEC
        {
            get
            {
                return _entity.IsEC;
            }
            set
            {
                _entity.IsEC = value;
                RaisePropertyChanged(() => IsEC);
            }
        }
        public bool IsActive
        {
            get
            {
                return _entity.IsActive;
            }
            set
            {
                _entity.IsActive = value;
                RaisePropertyChanged(() => IsActive);
            }
        }

        public IChangeInfo ChangeInfo
        {
            get { return _entity.ChangeInfoForViewing; }
        }

        #region Constructors
        public UI_Port() { }
        /// <summary>
        /// Wraps a new MRV_Port constructed from the given id.
        /// </summary>
        public UI_Port(int id) : this(new MRV_Port(id)) { }
        public UI_Port(MRV_Port entity) : base(entity) { }
        #endregion

        /// <summary>
        /// The notification after loading makes bound views reread ChangeInfo, whose getter only
        /// forwards to the entity.
        /// </summary>
        public void LoadChangeInfo()
        {
            _entity.LoadChangeInfoForView(true, true);
            RaisePropertyChanged(() => ChangeInfo);
        }
        public bool WasEverExported()
        {
            return _entity.WasEverExported();
        }
        /// <summary>
        /// Returns the entity's MakeInActive result unchanged.
        /// </summary>
        public bool SetUnActive()
        {
            return _entity.MakeInActive();
        }

        #region Override
        /// <summary>
        /// Controls that display the object directly, such as lists and combo boxes, show the port
        /// name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion

        #region IDataErrorInfo
        /// <summary>
        /// Get error
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                // Only Name is checked, with bounds 1 and 1500 passed to String_CheckOnEmpty.
                // Every other column returns null, which IDataErrorInfo treats as no error.
                switch (columnName)
                {
                    case "Name":
                        return ValidatorVM.String_CheckOnEmpty(Name,1,1500);
                    default:
                        return null;
                }
            }
        }
        #endregion
    }
}
