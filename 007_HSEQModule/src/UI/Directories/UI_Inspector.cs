/*
 * Wraps an inspector directory entity for editing in the UI. Each property reads and writes the
 * wrapped entity's fields directly and raises change notification; PhoneNumber and AdditionalInfo
 * map to the entity's Tel and Info. Change history and the export check are passed on to the
 * entity. The string indexer supplies validation text, and only Name is checked for emptiness.
 */
using DBServices;
using DBServices.HSEQ;
using MVVMHelper.Validators;
using System;
using ViewModelBaseSolutions.UIEntityHelper;

namespace HSEQModule.UI.Directories
{
    public class UI_Inspector : UI_ChangingEntity<HSEQ_Inspector>
    {
        #region Properties
        public String Name
        {
            get { return _entity.Name; }
            set
            {
                _entity.Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public String Email
        {
            get { return _entity.Email; }
            set
            {
                _entity.Email = value;
                RaisePropertyChanged(() => Email);
            }
        }

        public String PhoneNumber
        {
            get { return _entity.Tel; }
            set
            {
                _entity.Tel = value;
                RaisePropertyChanged(() => PhoneNumber);
            }
        }

        public String AdditionalInfo
        {
            get { return _entity.Info; }
            set
            {
                _entity.Info = value;
                RaisePropertyChanged(() => AdditionalInfo);
            }
        }

        /// <summary>
        /// Shows the entity's loaded change history; call LoadChangeInfo to load it and notify
        /// bindings.
        /// </summary>
        public IChangeInfo ChangeInfo
        {
            get { return _entity.ChangeInfoForViewing; } 
        }
        #endregion

        #region Constructors
        public UI_Inspector() : base() { }
        public UI_Inspector(HSEQ_Inspector entity)
            : base(entity)
        {
        }
        #endregion

        #region Methods
        public void LoadChangeInfo()
        {
            _entity.LoadChangeInfoForView();
            RaisePropertyChanged(() => ChangeInfo);
        }

        /// <summary>
        /// Passes through the entity's own answer on whether this inspector was ever exported.
        /// </summary>
        public bool WasEverExported()
        {
            return _entity.WasEverExported();
        }

        public override string ToString()
        {
            return Name;
        }
        #endregion

        #region Binding
        /// <summary>
        /// A null result means valid; only Name carries a rule, so email and phone are accepted as
        /// typed.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Name": return ValidatorVM.String_CheckOnEmpty(Name);

                    default: return null;
                }
            }
        }
        #endregion
    }
}
