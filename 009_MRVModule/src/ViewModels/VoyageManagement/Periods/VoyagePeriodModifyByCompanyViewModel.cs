/*
 * Edits one voyage period in a window without writing to the database. On save, the edited values
 * are copied back onto the period object the caller passed in, and the caller's callback is
 * invoked. The window edits a separate working copy built by the property manager. Comparing that
 * copy with the original tells whether anything changed, and copying it back is the save. The
 * constructor sets up the property manager and stores the original before calling
 * `Initialize_ActionEdit`, because `GetTModelForEditing` and `WasEdittingTModelChanged` both
 * depend on them. The fuel-type list view model is built afterwards from `ModifyTModel`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ViewModelBaseSolutions.ModifyVM;
using MRVModule.UI.VoyageManagement;
using MRVModule.UI.Directories;
using MRVModule.Services;
using ViewModelBaseSolutions.Services;
using MRVModule.ViewModels.Services;
using DBServices;
using BaseLib.AdditionalTypes;
using Shared;
using UserMsgException = UIMessager.Services.UserMsgManager.UserMsgException;
using BaseLib;
using BaseLib.Services;
using ImportExport;

namespace MRVModule.ViewModels.VoyageManagement.Periods
{
    /// <summary>
    /// View model for modifying an existing voyage period.
    /// </summary>
    class VoyagePeriodModifyByCompanyViewModel : ModifyOnWindowTEntityViewModel<UI_VoyagePeriod>
    {
        /// <summary>
        /// The value of property -->> IsCargoUnitTons <<--
        /// </summary>
        private bool? _IsCargoUnitTons = null;
        /// <summary>
        /// Recomputed on every read from the current ship, unlike IsCargoUnitTons, which is cached.
        /// </summary>
        public string CargoUnit { get { return Shared.ShipManager.GetShipUnitOfCargoAsString(Shared.Module.CurrentShip.ID); } }
        public bool IsCargoUnitTons
        {
            get
            {
                // Reads the ship's unit only once per view model. Later changes to the ship's
                // cargo unit are not reflected while this window is open.
                if (_IsCargoUnitTons.HasValue) return _IsCargoUnitTons.Value;
                else
                {
                    var cargoUnit = ShipManager.GetShipUnitOfCargo(Shared.Module.CurrentShip.ID);
                    // A ship with no cargo unit set counts as tons.
                    _IsCargoUnitTons = !cargoUnit.HasValue || cargoUnit.Value == UnitOfCargoValue.t;
                    return _IsCargoUnitTons.Value;
                }
            }
        }

        /// <summary>
        /// The value of property -->> PeriodFuelTypeListVM <<--
        /// </summary>
        private PeriodFuelTypeListViewModel _PeriodFuelTypeListVM = null;
        public PeriodFuelTypeListViewModel PeriodFuelTypeListVM
        {
            get { return _PeriodFuelTypeListVM; }
            set
            {
                _PeriodFuelTypeListVM = value;
                RaisePropertyChanged(() => PeriodFuelTypeListVM);
            }
        }

        /// <summary>
        /// The caller's own object: `Save` writes into it directly, so the caller sees the edits
        /// through its existing reference.
        /// </summary>
        private UI_VoyagePeriod _InitialVoyagePeriodBeforeModify;
        /// <summary>
        /// Optional callback, run after the modify command with the updated original period.
        /// </summary>
        private ViewModelBaseSolutions.ModifyVM.ModifyTViewModel<MRVModule.UI.VoyageManagement.UI_VoyagePeriod>.AfterSavingChanges _AfterSavingChanges { get; set; }
        public VoyagePeriodModifyByCompanyViewModel(UI_VoyagePeriod voyagePeriod, AfterSavingChanges afterSavingChanges)
            : base()
        {
            _AfterSavingChanges = afterSavingChanges;
            this.OnModifyCommandExecute += VoyagePeriodModifyViewModel_OnModifyCommandExecute;

            //Mapping the properties
            PropertyManager_Initialize();

            _InitialVoyagePeriodBeforeModify = voyagePeriod;

            this.Initialize_ActionEdit();
            PeriodFuelTypeListVM = new PeriodFuelTypeListViewModel(ModifyTModel);

        }
        #region Property Manager
        private BaseLib.Services.TPropertyManager<UI_VoyagePeriod> _VoyagePeriodPropertyManager;
        private void PropertyManager_Initialize()
        {
            _VoyagePeriodPropertyManager = new BaseLib.Services.TPropertyManager<UI_VoyagePeriod>();

            // The two ports and the fuel-type construction list are added explicitly. This way
            // they take part in copying and comparison alongside the simple properties.
            _VoyagePeriodPropertyManager.DefineAllSimplePropertieForManage();
            _VoyagePeriodPropertyManager.AddPropertyToListForCopy<UI_Port>(() => ModifyTModel.PortStart);
            _VoyagePeriodPropertyManager.AddPropertyToListForCopy<UI_Port>(() => ModifyTModel.PortEnd);
            _VoyagePeriodPropertyManager.AddPropertyToListForCopy<List<UI_FuelTypeVoyagePeriodConstruction>>(() => ModifyTModel.PeriodFuelTypeConstructionList);

        }
        #endregion

        protected override bool WasEdittingTModelChanged()
        {
            // An edit counts as a change when any managed property of the working copy differs
            // from the original period.
            return !_VoyagePeriodPropertyManager.IsEqualByProperties(ModifyTModel, _InitialVoyagePeriodBeforeModify);
        }

        protected override UI_VoyagePeriod GetTModelForAdding()
        {
            throw new NotImplementedException();
        }

        protected override UI_VoyagePeriod GetTModelForEditing()
        {
            // Builds a fresh object as the working copy, so edits in the window leave the original
            // untouched until Save copies them back.
            UI_VoyagePeriod res = new UI_VoyagePeriod();
            _VoyagePeriodPropertyManager.CopyProperties(_InitialVoyagePeriodBeforeModify, res, false);

            return res;
        }

        protected override bool Add(UI_VoyagePeriod obj)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Save function -sets values from the obj into the entity (database). And saves the changes.
        /// </summary>
        /// <param name="obj">New values.</param>
        /// <param name="changesHaveBeenMade">Changes were only confirmed, but not saved.</param>
        /// <returns></returns>
        protected override bool Save(UI_VoyagePeriod obj, out bool changesHaveBeenMade)
        {
            // Copies the edited values into the original period and uses CopyProperties' result as
            // the change flag. The method always reports success.
            changesHaveBeenMade = _VoyagePeriodPropertyManager.CopyProperties(obj, _InitialVoyagePeriodBeforeModify, true);
            return true;
        }

        private void VoyagePeriodModifyViewModel_OnModifyCommandExecute(UI_VoyagePeriod newObject)
        {
          
            // The callback receives the original, now updated period rather than newObject. A null
            // callback is skipped.
            if (_AfterSavingChanges != null) _AfterSavingChanges(_InitialVoyagePeriodBeforeModify);
        }
    }
}
