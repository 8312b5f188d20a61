/*
 * Wraps an inspection-name directory entity for editing in the UI. Each property reads and writes
 * the wrapped entity directly and raises change notification. One rule couples properties: turning
 * IsSIRE on for a fleet inspection of internal type changes its type to External. Change history,
 * export checks and deactivation are passed on to the entity. The string indexer supplies
 * validation text per property, and only Name is checked.
 */
using DBServices;
using DBServices.HSEQ;
using HSEQModule.Properties;
using MVVMHelper.Validators;
using System;
using ViewModelBaseSolutions.UIEntityHelper;

namespace HSEQModule.UI.Directories
{
    public class UI_InspectionName : UI_ChangingEntity<HSEQ_InspectionName>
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

        public InspectionType Type
        {
            get { return _entity.Type; }
            set
            {
                _entity.Type = value;
                RaisePropertyChanged(() => Type);
            }
        }

        public bool IsSIRE
        {
            get { return _entity.IsSIRE; }
            set
            {
                _entity.IsSIRE = value;
                // A SIRE fleet inspection is an external one: turning IsSIRE on switches an
                // internal type to External. The check runs after the flag is stored, and turning
                // IsSIRE off leaves Type alone.
                if (_entity.IsSIRE && _entity.IsFlotInspection && _entity.Type == InspectionType.Internal)
                {
                    // Goes through the Type property rather than the field, so bindings also get a
                    // Type change notification.
                    Type = InspectionType.External;
                }
                RaisePropertyChanged(() => IsSIRE);
            }
        }

        public bool IsFlotInspection
        {
            get { return _entity.IsFlotInspection; }
            set
            {
                // The SIRE rule is applied only in the IsSIRE setter, so setting IsSIRE before
                // IsFlotInspection leaves an Internal type unchanged.
                _entity.IsFlotInspection = value;

                RaisePropertyChanged(() => IsFlotInspection);
            }
        }

        public bool IsShowInPlan
        {
            get { return _entity.IsShowInPlan; }
            set
            {
                _entity.IsShowInPlan = value;
                RaisePropertyChanged(() => IsShowInPlan);
            }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set
            {
                _entity.IsActive = value;
                RaisePropertyChanged(() => IsActive);
            }
        }

        /// <summary>
        /// Reads the entity's view of change history; it is refreshed through LoadChangeInfo, which
        /// also raises the notification for this property.
        /// </summary>
        public IChangeInfo ChangeInfo
        {
            get { return _entity.ChangeInfoForViewing; }
        }
        #endregion

        #region Constructors
        public UI_InspectionName() : base() { }
        public UI_InspectionName(HSEQ_InspectionName entity)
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

        public bool WasEverExported()
        {
            return _entity.WasEverExported();
        }

        /// <summary>
        /// Passes through the entity's MakeUnActive result; no change notification for IsActive is
        /// raised here.
        /// </summary>
        public bool SetUnActive()
        {
            return _entity.MakeUnActive();
        }

        /// <summary>
        /// A list that shows this object without a template displays its name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion

        #region Binding
        /// <summary>
        /// Returns error text for the named property, or null when the property is valid or has no
        /// rule.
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
