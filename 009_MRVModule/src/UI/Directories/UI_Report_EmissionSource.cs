/*
 * Bindable wrapper around an MRV_Report_EmissionSource entity; the yearly CO2 report loads these
 * as its block C rows. Properties forward to the entity and raise change notifications. Flags A to
 * D are combined into the Methods text, Delete goes through a ship-aware entity call, and the
 * indexer validates EmissionSource.
 */
using DBServices.MRV;
using MVVMHelper.Validators;
using ViewModelBaseSolutions.UIEntityHelper;

namespace MRVModule.UI.Directories
{
    public class UI_Report_EmissionSource : UI_ChangingEntity<MRV_Report_EmissionSource>
    {
        /// <summary>
        /// Nullable; Delete passes this value to the entity as it is.
        /// </summary>
        public int? IdShip
        {
            get
            {
                return _entity.IdShip;
            }
            set
            {
                _entity.IdShip = value;
                RaisePropertyChanged(() => IdShip);
            }
        }
        public string EmissionSource
        {
            get
            {
                return _entity.EmissionSource;
            }
            set
            {
                _entity.EmissionSource = value;
                RaisePropertyChanged(() => EmissionSource);
            }
        }
        public bool A
        {
            get
            {
                return _entity.A;
            }
            set
            {
                _entity.A = value;
                RaisePropertyChanged(() => A);
            }
        }
        public bool B
        {
            get
            {
                return _entity.B;
            }
            set
            {
                _entity.B = value;
                RaisePropertyChanged(() => B);
            }
        }
        public bool C
        {
            get
            {
                return _entity.C;
            }
            set
            {
                _entity.C = value;
                RaisePropertyChanged(() => C);
            }
        }
        public bool D
        {
            get
            {
                return _entity.D;
            }
            set
            {
                _entity.D = value;
                RaisePropertyChanged(() => D);
            }
        }
        /// <summary>
        /// Computed on each read by appending the resource text for each set flag, in the fixed
        /// order A, B, C, D with no separator. Example: with A and C set the result is txtRepA
        /// followed by txtRepC; with no flag set it is an empty string. Setting A to D raises only
        /// that flag's own name, so a view bound to Methods gets no notice of the change.
        /// </summary>
        public string Methods
        {
            get
            {
                string strRes = "";
                if (_entity.A)
                {
                    strRes += Properties.Resources.txtRepA;
                }
                if (_entity.B)
                {
                    strRes += Properties.Resources.txtRepB;
                }
                if (_entity.C)
                {
                    strRes += Properties.Resources.txtRepC;
                }
                if (_entity.D)
                {
                    strRes += Properties.Resources.txtRepD;
                }
                return strRes;
            }
        }
        public string LevelOfUncert
        {
            get
            {
                return _entity.LevelOfUncert;
            }
            set
            {
                _entity.LevelOfUncert = value;
                RaisePropertyChanged(() => LevelOfUncert);
            }
        }

        #region Constructors
        public UI_Report_EmissionSource()
        {
        }
        public UI_Report_EmissionSource(MRV_Report_EmissionSource entity) : base(entity)
        {
        }
        #endregion

        #region Methods override/new
        /// <summary>
        /// Replaces the base delete with the entity's DeleteAndCreateRemoveCommandForShip, passing
        /// the current IdShip.
        /// </summary>
        public override void Delete()
        {
            _entity.DeleteAndCreateRemoveCommandForShip(IdShip);
        }
        public override string ToString()
        {
            return EmissionSource;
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
                // Only EmissionSource is validated, with bounds 1 and 1500 passed to
                // String_CheckOnEmpty; other columns report no error.
                switch (columnName)
                {
                    case "EmissionSource":
                        return ValidatorVM.String_CheckOnEmpty(EmissionSource, 1, 1500);
                    default:
                        return null;
                }
            }
        }
        #endregion
    }
}
