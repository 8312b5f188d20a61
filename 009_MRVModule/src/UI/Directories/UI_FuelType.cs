/*
 * Wraps an MRV_FuelType entity so fuel-type records can be bound and edited. Each editable
 * property reads and writes the entity directly and then raises a change notification. The string
 * indexer gives a validation message for each column. Change history is loaded only on request
 * through LoadChangeInfo, which then refreshes ChangeInfo.
 */
using DBServices.EDM;
using DBServices.MRV;
using MVVMHelper.Validators;
using DBServices;
using System;
using System.Linq.Expressions;
using ViewModelBaseSolutions.UIEntityHelper;

namespace MRVModule.UI.Directories
{
    public class UI_FuelType : UI_ChangingEntity<MRV_FuelType>
    {
        #region Properties


        public string Name
        {
            get { return _entity.Name; }
            set
            {
                _entity.Name = value;
                RaisePropertyChanged(() => this.Name);
            }
        }
        public string ShortName
        {
            get { return _entity.ShortName; }
            set
            {
                _entity.ShortName = value;
                RaisePropertyChanged(() => this.ShortName);
            }
        }
        public bool IsActive
        {
            get { return _entity.IsActive; }
            set
            {
                _entity.IsActive = value;
                RaisePropertyChanged(() => this.IsActive);
            }
        }
        public decimal EmissionFactor
        {
            get { return _entity.EmissionFactor; }
            set
            {
                _entity.EmissionFactor = value;
                RaisePropertyChanged(() => this.EmissionFactor);
            }
        }

        /// <summary>
        /// Shows whatever the entity holds in ChangeInfoForViewing, which LoadChangeInfo fills in.
        /// </summary>
        public IChangeInfo ChangeInfo
        {
            get { return _entity.ChangeInfoForViewing; }
        }
        #endregion

        #region Constructors

        public UI_FuelType()
            : base()
        { }

        public UI_FuelType(int id)
            : this(new MRV_FuelType(id))
        { }

        public UI_FuelType(MRV_FuelType entity)
            : base(entity)
        { }
        #endregion

        #region Methods

        /// <summary>
        /// The notification is raised after loading because ChangeInfo has no setter, so bound
        /// views only re-read it when told to.
        /// </summary>
        public void LoadChangeInfo()
        {
            _entity.LoadChangeInfoForView(true, true);
            RaisePropertyChanged(() => this.ChangeInfo);
        }

        public bool WasEverExported()
        {
            return _entity.WasEverExported();
        }

        /// <summary>
        /// Hands deactivation to the entity and returns its boolean result; no notification for
        /// IsActive is raised here.
        /// </summary>
        public bool SetUnActive()
        {return _entity.MakeUnActive();}
        #endregion

        /// <summary>
        /// Lists that show items by their string form display the fuel's name, or nothing when Name
        /// is null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        #region Validation

        /// <summary>
        /// Returns an error message for the named column or null; the case labels must match the
        /// property names exactly, and any other column always passes.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "Name":
                        // Name and ShortName are both checked with the bounds 1 and 1500.
                        return ValidatorVM.String_CheckOnEmpty(Name, 1, 1500);
                    case "ShortName":
                        return ValidatorVM.String_CheckOnEmpty(ShortName, 1, 1500);
                    case "EmissionFactor":
                        return ValidatorVM.Decimal_CheckOnInRange(EmissionFactor, 0, Decimal.MaxValue, false);
                    default:
                        return null;
                }
            }


        }
        #endregion
    }
}
