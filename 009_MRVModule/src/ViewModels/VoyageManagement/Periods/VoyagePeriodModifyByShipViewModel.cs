/*
 * Drives the window where a voyage period is added or edited for the current ship. The public
 * constructors seed a snapshot period (`_InitialVoyagePeriodBeforeModify`): a default built from
 * the previous period when adding, or the caller's period when editing. `InitializeViewModel` then
 * wires the port combos, date/time pickers, duration and fuel rows to `ModifyTModel`. Change
 * detection, validation and saving all compare or copy between `ModifyTModel` and the snapshot
 * through two property managers. `Save` writes edits back into the snapshot object itself. Add
 * mode hands the prepared object to a callback. Either way `_AfterSavingChanges` is then told
 * which object holds the result.
 */
using BaseLib.Services;
using DBServices;
using DBServices.MRV;
using MRVModule.Converters;
using MRVModule.Properties;
using MRVModule.UI.Directories;
using MRVModule.UI.VoyageManagement;
using MVVMHelper.Controls.ComboBox;
using MVVMHelper.Controls.TimePicker;
using Shared;
using Shared.SpecialUnit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using UI;
using UIMessager.Properties;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper;

namespace MRVModule.ViewModels.VoyageManagement.Periods
{
    class VoyagePeriodModifyByShipViewModel
        : ModifyOnWindowTEntityViewModel<UI_VoyagePeriod>, IDataErrorInfo
    {
        #region Propreties

        private ICollectionView _PeriodTypeList;
        public ICollectionView PeriodTypeList
        {
            get { return _PeriodTypeList; }
            // The view is bound to a collection view instead of the raw list, and the change
            // notification lets a rebuilt list reach the view.
            private set { _PeriodTypeList = value; RaisePropertyChanged(() => PeriodTypeList); }
        }

        private ComplexNumber _PeriodDuration;
        public ComplexNumber PeriodDuration
        {
            get { return _PeriodDuration; }
            private set { _PeriodDuration = value; RaisePropertyChanged(() => PeriodDuration); }
        }

        private FilteredComboBoxViewModel<UI_Port> _PortStartInputVM;
        public FilteredComboBoxViewModel<UI_Port> PortStartInputVM
        {
            get { return _PortStartInputVM; }
            set { _PortStartInputVM = value; RaisePropertyChanged(() => PortStartInputVM); }
        }
        private FilteredComboBoxViewModel<UI_Port> _PortEndInputVM;
        public FilteredComboBoxViewModel<UI_Port> PortEndInputVM
        {
            get { return _PortEndInputVM; }
            set { _PortEndInputVM = value; RaisePropertyChanged(() => PortEndInputVM); }
        }
        
        /// <summary>
        /// Shows the listed port's own EC flag when a listed port is chosen, otherwise the flag
        /// stored for a typed-in port name, defaulting to false when that flag is unset.
        /// </summary>
        public bool IsPortStartEC
        {
            get { return ModifyTModel.PortStart != null ? ModifyTModel.PortStart.IsEC : (ModifyTModel.IsPortStartOtherEC.HasValue ? ModifyTModel.IsPortStartOtherEC.Value : false); }
            set
            {
                // A listed port's flag is not editable here, so the value is only stored for a
                // typed-in port; the notification still fires so the view re-reads the effective
                // value.
                if (ModifyTModel.PortStart == null)
                    ModifyTModel.IsPortStartOtherEC = value;
                RaisePropertyChanged(() => IsPortStartEC);
            }
        }
        public bool IsPortEndEC
        {
            get { return ModifyTModel.PortEnd != null ? ModifyTModel.PortEnd.IsEC : (ModifyTModel.IsPortEndOtherEC.HasValue ? ModifyTModel.IsPortEndOtherEC.Value : false); }
            set
            {
                if (ModifyTModel.PortEnd == null)
                    ModifyTModel.IsPortEndOtherEC = value;
                RaisePropertyChanged(() => IsPortEndEC);
            }
        }


        /// <summary>
        /// DateTimeStart cannot hold null, so this flag remembers that the user cleared the date
        /// field; the model keeps its last start value while the field shows empty and the null
        /// check in the indexer reports it.
        /// </summary>
        private bool _IsOnlyDateStartNull = false;
        public DateTime? OnlyDateStart
        {
            get { return _IsOnlyDateStartNull ? null as DateTime? : ModifyTModel.DateTimeStart.Date; }
            set
            {
                // The date is combined with the time picker's current time, and both date
                // properties are re-raised because the indexer validates each against the other.
                SetDateTimeStart(value, OnlyTimeStartVM.SelectedTime);
                _IsOnlyDateStartNull = !value.HasValue;
                RaisePropertyChanged(() => OnlyDateStart);
                RaisePropertyChanged(() => OnlyDateEnd);
            }
        }
        public TimePickerViewModel OnlyTimeStartVM { get; set; }

        public DateTime? OnlyDateEnd
        {
            // Only the date part is exposed; the time of day lives in OnlyTimeEndVM and is merged
            // back in SetDateTimeEnd.
            get { return ModifyTModel.DateTimeEnd.HasValue ? new DateTime?(ModifyTModel.DateTimeEnd.Value.Date) : null; }
            set { SetDateTimeEnd(value, OnlyTimeEndVM.SelectedTime); RaisePropertyChanged(() => OnlyDateEnd); RaisePropertyChanged(() => OnlyDateStart); }
        }
        public TimePickerViewModel OnlyTimeEndVM { get; set; }

        /// <summary>
        /// Текст отображения единицы карго
        /// </summary>
        public string CargoUnit
        {
            // Queried again on every read, keyed by the module's current ship.
            get { return ShipManager.GetShipUnitOfCargoAsString(Shared.Module.CurrentShip.ID); }
        }

        private bool? _IsCargoUnitTons;
        public bool IsCargoUnitTons
        {
            get
            {
                // Computed once per view model and cached; a ship without a cargo unit counts as
                // tons, so null and t both give true.
                if (_IsCargoUnitTons.HasValue) return _IsCargoUnitTons.Value;
                var shipUnit = ShipManager.GetShipUnitOfCargo(Shared.Module.CurrentShip.ID);
                _IsCargoUnitTons = !shipUnit.HasValue || shipUnit.Value == UnitOfCargoValue.t;
                return _IsCargoUnitTons.Value;
            }
        }

        private PeriodFuelTypeListViewModel _PeriodFuelTypeListVM;
        public PeriodFuelTypeListViewModel PeriodFuelTypeListVM
        {
            get { return _PeriodFuelTypeListVM; }
            set { _PeriodFuelTypeListVM = value; RaisePropertyChanged(() => PeriodFuelTypeListVM); }
        }

        #endregion

        #region Construct
        /// <summary>
        /// Set only by the add constructor; in edit mode it stays null, which makes Add report
        /// failure.
        /// </summary>
        private Action<UI_VoyagePeriod> _AddPeriod { get; set; }
        private AfterSavingChanges _AfterSavingChanges { get; set; }
        /// <summary>
        /// Shared setup for both public constructors: it subscribes the completion handler and
        /// builds the property managers before any snapshot exists, since those managers are needed
        /// for every later comparison and copy.
        /// </summary>
        private VoyagePeriodModifyByShipViewModel(AfterSavingChanges afterSavingChanges)
            :base(null, null)
        {
            _AfterSavingChanges = afterSavingChanges;

            OnModifyCommandExecute += VoyagePeriodModifyViewModel_OnModifyCommandExecute;
            PropertyManager_Initialize();
        }
        
        /// <summary>
        /// Add mode: the snapshot must be built before Initialize_ActionAdd, and
        /// InitializeViewModel reads ModifyTModel, so it runs last.
        /// </summary>
        public VoyagePeriodModifyByShipViewModel(UI_Voyage voyage, List<UI_FuelType> fuelTypeList, UI_VoyagePeriod previousVoyagePeriod, Action<UI_VoyagePeriod> addPeriod, AfterSavingChanges afterSavingChanges, List<UI_Port> portList)
            : this(afterSavingChanges)
        {
            _Voyage = voyage;
            _FuelTypeList = fuelTypeList;
            _PreviousVoyagePeriod = previousVoyagePeriod;
            _AddPeriod = addPeriod;
            Create_InitialVoyagePeriodBeforeModify();
            Initialize_ActionAdd();
            InitializeViewModel(portList);
        }
        /// <summary>
        /// Edit mode: the caller's period becomes the snapshot itself, so a successful Save updates
        /// that same object in place.
        /// </summary>
        public VoyagePeriodModifyByShipViewModel(UI_VoyagePeriod voyagePeriod, AfterSavingChanges afterSavingChanges, List<UI_Port> portList)
            : this(afterSavingChanges)
        {
            _InitialVoyagePeriodBeforeModify = voyagePeriod;
            Initialize_ActionEdit();
            InitializeViewModel(portList);
        }

        /// <summary>
        /// Every helper here reads ModifyTModel, so each control starts from the model's current
        /// values and writes changes back to it through its callback or event.
        /// </summary>
        private void InitializeViewModel(List<UI_Port> portList)
        {
            PeriodTypeList_Initialize();
            PortList_Initialize(portList);
            PeriodFuelTypeListVM = new PeriodFuelTypeListViewModel(ModifyTModel);
            PeriodDuration = new ComplexNumber(SpecialUnitValue.HourMinute, ModifyTModel.DurationInHours, "dh", PeriodDuration_ValueChanged);
            OnlyTimeStartVM = new TimePickerViewModel(ModifyTModel.DateTimeStart.TimeOfDay, false);
            OnlyTimeStartVM.SelectedTimeChanged += StartTimeVM_Changed;
            // An open-ended period has no end, so the end picker starts empty instead of at
            // midnight.
            OnlyTimeEndVM = new TimePickerViewModel(ModifyTModel.DateTimeEnd.HasValue ? new TimeSpan?(ModifyTModel.DateTimeEnd.Value.TimeOfDay) : null, true);
            OnlyTimeEndVM.SelectedTimeChanged += EndTimeVM_Changed;
        }

        private void PeriodTypeList_Initialize()
        {
            // The period type choices are all values of the enum, displayed through the
            // TypePeriodConverter.
            var list = UI_EnumItem<MRV_PeriodType, TypePeriodConverter>.GetValues();
            PeriodTypeList = new ListCollectionView(list);
        }
        private void PortList_Initialize(List<UI_Port> portList)
        {
            // A null port list is treated as empty so the combos still work with free-text input
            // only.
            if (portList == null) portList = new List<UI_Port>();
            // Each combo gets its own copy, so inserting a port here changes neither the caller's
            // list nor the other combo's list.
            var listStart = new List<UI_Port>(portList);
            // An inactive port already assigned to the period is put first in the list so the
            // existing selection can still be shown.
            if (ModifyTModel.PortStart != null && !ModifyTModel.PortStart.IsActive)
                listStart.Insert(0, ModifyTModel.PortStart);
            PortStartInputVM = new FilteredComboBoxViewModel<UI_Port>(listStart, () => new UI_Port().Name);
            // The handlers are attached before definePorts, so any TextChanged that it raises runs
            // through the same model sync.
            PortStartInputVM.TextChanged += PortStartInputVM_TextChanged;
            var listEnd = new List<UI_Port>(portList);
            if (ModifyTModel.PortEnd != null && !ModifyTModel.PortEnd.IsActive)
                listEnd.Insert(0, ModifyTModel.PortEnd);
            PortEndInputVM = new FilteredComboBoxViewModel<UI_Port>(listEnd, () => new UI_Port().Name);
            PortEndInputVM.TextChanged += PortEndInputVM_TextChanged;
            definePorts();
        }

        /// <summary>
        /// A listed port takes precedence over a typed-in name; the EC flag is only restored for a
        /// typed name and goes through the property setter so the view is notified.
        /// </summary>
        private void definePorts()
        {
            if (ModifyTModel.PortStart != null)
                PortStartInputVM.SetSelectedItem(ModifyTModel.PortStart);
            else if (!String.IsNullOrEmpty(ModifyTModel.PortStartOther))
            {
                PortStartInputVM.TextKeyboardInput = ModifyTModel.PortStartOther;
                if (ModifyTModel.IsPortStartOtherEC.HasValue)
                    IsPortStartEC = ModifyTModel.IsPortStartOtherEC.Value;
            }

            if (ModifyTModel.PortEnd != null)
                PortEndInputVM.SetSelectedItem(ModifyTModel.PortEnd);
            else if (!String.IsNullOrEmpty(ModifyTModel.PortEndOther))
            {
                PortEndInputVM.TextKeyboardInput = ModifyTModel.PortEndOther;
                if (ModifyTModel.IsPortEndOtherEC.HasValue)
                    IsPortEndEC = ModifyTModel.IsPortEndOtherEC.Value;
            }
        }
        private void PortStartInputVM_TextChanged()
        {
            // Значения IsPortStartEC, IsPortEndEC сохраняются лишь тогда когда в нашем списке приготовленых объектов нет портов и мы выбираем их со списка
            if (ModifyTModel.PortStart == null && PortStartInputVM.SelectedItem != null)
                ModifyTModel.IsPortStartOtherEC = null;

            else if (string.IsNullOrWhiteSpace(ModifyTModel.PortStartOther) && !string.IsNullOrWhiteSpace(PortStartInputVM.TextKeyboardInput))
                ModifyTModel.IsPortStartOtherEC = false;
    


            ModifyTModel.PortStart = PortStartInputVM.SelectedItem;
            // Whitespace-only input is stored as null, not as an empty name.
            ModifyTModel.PortStartOther = !String.IsNullOrWhiteSpace(PortStartInputVM.TextKeyboardInput) ? PortStartInputVM.TextKeyboardInput : null;
            RaisePropertyChanged(() => IsPortStartEC);
        }
        private void PortEndInputVM_TextChanged()
        {
            // Same rules as the start port: choosing a listed port drops the typed EC flag, and a
            // newly typed name starts as non-EC.
            if (ModifyTModel.PortEnd == null && PortEndInputVM.SelectedItem != null)
                ModifyTModel.IsPortEndOtherEC = null;

            else if (string.IsNullOrWhiteSpace(ModifyTModel.PortEndOther) && !string.IsNullOrWhiteSpace(PortEndInputVM.TextKeyboardInput))
                ModifyTModel.IsPortEndOtherEC = false;

            ModifyTModel.PortEnd = PortEndInputVM.SelectedItem;
            ModifyTModel.PortEndOther = !String.IsNullOrWhiteSpace(PortEndInputVM.TextKeyboardInput) ? PortEndInputVM.TextKeyboardInput : null;
            RaisePropertyChanged(() => IsPortEndEC);
        }

        private void StartTimeVM_Changed()
        {
            // Reads the date back through OnlyDateStart, so while the date field is cleared the
            // time change is not applied to the model.
            SetDateTimeStart(OnlyDateStart, OnlyTimeStartVM.SelectedTime);
        }

        private void EndTimeVM_Changed()
        {
            SetDateTimeEnd(OnlyDateEnd, OnlyTimeEndVM.SelectedTime);
        }

        /// <summary>
        /// Only whole hours are stored: a value such as 12.5 (12:30) is rounded to 13, and an
        /// emptied field clears DurationInHours.
        /// </summary>
        private void PeriodDuration_ValueChanged(decimal? value)
        {
            if (ModifyTModel != null)
            {
                if (!value.HasValue)
                    ModifyTModel.DurationInHours = null;
                else if (int.TryParse(Math.Round(value.Value, MidpointRounding.AwayFromZero).ToString(), out int valueInt))
                    ModifyTModel.DurationInHours = valueInt;
            }
        }
        #endregion

        #region Init
        /// <summary>
        /// Baseline for change detection and the target of Save; fields below it are only filled in
        /// add mode, apart from the two managers.
        /// </summary>
        UI_VoyagePeriod _InitialVoyagePeriodBeforeModify;
        UI_VoyagePeriod _PreviousVoyagePeriod;
        UI_Voyage _Voyage;
        TPropertyManager<UI_VoyagePeriod> _VoyagePeriodPropertyManager;
        TPropertyManager<UI_FuelTypeVoyagePeriodConstruction> _FuelTypeVoyagePeriodConstructionPropertyManager;
        List<UI_FuelType> _FuelTypeList;

        private void Create_InitialVoyagePeriodBeforeModify()
        {
            _InitialVoyagePeriodBeforeModify = new UI_VoyagePeriod();
            _InitialVoyagePeriodBeforeModify.IdVoyage = _Voyage.Id;
            // The new period starts where the previous one ended; without a previous period or a
            // recorded end it starts at midnight today.
            _InitialVoyagePeriodBeforeModify.DateTimeStart = _PreviousVoyagePeriod != null && _PreviousVoyagePeriod.DateTimeEnd.HasValue ? _PreviousVoyagePeriod.DateTimeEnd.Value : DateTime.Today;
            if (_PreviousVoyagePeriod != null)
            {
                // The start port is carried over from the previous period: its end port after a
                // passage, or its own start port after an AtPort period. Listed ports count only
                // while active, otherwise the typed name and its EC flag are used.
                if (_PreviousVoyagePeriod.PeriodType != MRV_PeriodType.AtPort && _PreviousVoyagePeriod.PortEnd != null && _PreviousVoyagePeriod.PortEnd.IsActive)
                    _InitialVoyagePeriodBeforeModify.PortStart = _PreviousVoyagePeriod.PortEnd;
                else if (_PreviousVoyagePeriod.PeriodType == MRV_PeriodType.AtPort && _PreviousVoyagePeriod.PortStart != null && _PreviousVoyagePeriod.PortStart.IsActive)
                    _InitialVoyagePeriodBeforeModify.PortStart = _PreviousVoyagePeriod.PortStart;


                else if ((_PreviousVoyagePeriod.PeriodType != MRV_PeriodType.AtPort && !string.IsNullOrWhiteSpace(_PreviousVoyagePeriod.PortEndOther)))
                {
                    _InitialVoyagePeriodBeforeModify.PortStartOther = _PreviousVoyagePeriod.PortEndOther;
                    _InitialVoyagePeriodBeforeModify.IsPortStartOtherEC = _PreviousVoyagePeriod.IsPortEndOtherEC;
                }
                else if ((_PreviousVoyagePeriod.PeriodType == MRV_PeriodType.AtPort && !string.IsNullOrWhiteSpace(_PreviousVoyagePeriod.PortStartOther)))
                {
                    _InitialVoyagePeriodBeforeModify.PortStartOther = _PreviousVoyagePeriod.PortStartOther;
                    _InitialVoyagePeriodBeforeModify.IsPortStartOtherEC = _PreviousVoyagePeriod.IsPortStartOtherEC;
                }

            }
            // Builds the fuel rows from the fuel types passed to the add constructor so the new
            // period has one entry per fuel type listed there.
            _InitialVoyagePeriodBeforeModify.PeriodFuelTypeConstructionListGenerate(_FuelTypeList);
        }

        private void PropertyManager_Initialize()
        {
            _VoyagePeriodPropertyManager = new TPropertyManager<UI_VoyagePeriod>();
            _VoyagePeriodPropertyManager.DefineAllSimplePropertieForManage();
            // Besides the simple properties, the two port references are also compared and copied.
            _VoyagePeriodPropertyManager.AddPropertyToListForCopy<UI_Port>(() => ModifyTModel.PortStart);
            _VoyagePeriodPropertyManager.AddPropertyToListForCopy<UI_Port>(() => ModifyTModel.PortEnd);

            _FuelTypeVoyagePeriodConstructionPropertyManager = new TPropertyManager<UI_FuelTypeVoyagePeriodConstruction>();
            _FuelTypeVoyagePeriodConstructionPropertyManager.DefineAllSimplePropertieForManage();
            // The fuel rows likewise get their FuelType reference handled along with the simple
            // properties.
            _FuelTypeVoyagePeriodConstructionPropertyManager.AddPropertyToListForCopy<UI_FuelType>(() => new UI_FuelTypeVoyagePeriodConstruction().FuelType);
        }
        #endregion

        #region Modify
        /// <summary>
        /// Add and edit use the same test: any difference in period properties or in any fuel row
        /// counts as a change.
        /// </summary>
        protected override bool WasAddingTModelChanged()
        {
            return !_VoyagePeriodPropertyManager.IsEqualByProperties(ModifyTModel, _InitialVoyagePeriodBeforeModify)
                || !IsEqualFuelTypeConstructionList();
        }
        protected override bool WasEdittingTModelChanged()
        {
            return !_VoyagePeriodPropertyManager.IsEqualByProperties(ModifyTModel, _InitialVoyagePeriodBeforeModify)
                || !IsEqualFuelTypeConstructionList();
        }

        /// <summary>
        /// Rows are matched by IdFuelType; a current row with no match is compared against null.
        /// Only rows in the current list are visited, so a snapshot row missing from it is not
        /// looked at.
        /// </summary>
        private bool IsEqualFuelTypeConstructionList()
        {
            foreach (var item in ModifyTModel.PeriodFuelTypeConstructionList)
            {
                var forCheckItem = _InitialVoyagePeriodBeforeModify.PeriodFuelTypeConstructionList.Where(i => i.IdFuelType == item.IdFuelType)
                    .FirstOrDefault();

                var haveSameProperites = _FuelTypeVoyagePeriodConstructionPropertyManager.IsEqualByProperties(item, forCheckItem);
                if (!haveSameProperites) return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a fresh period and fresh fuel rows copied from the snapshot, so edits on the
        /// returned object leave the snapshot untouched for comparison until Save copies them back.
        /// </summary>
        protected override UI_VoyagePeriod GetTModelForAdding()
        {
            var period = new UI_VoyagePeriod();
            _VoyagePeriodPropertyManager.CopyProperties(_InitialVoyagePeriodBeforeModify, period, false);
            period.PeriodFuelTypeConstructionList = new List<UI_FuelTypeVoyagePeriodConstruction>();
            CopyFuelTypeConstructionListForPeriod(period);
            return period;
        }
        /// <summary>
        /// Same copy as in add mode, taken from the caller's period.
        /// </summary>
        protected override UI_VoyagePeriod GetTModelForEditing()
        {
            var period = new UI_VoyagePeriod();
            _VoyagePeriodPropertyManager.CopyProperties(_InitialVoyagePeriodBeforeModify, period, false);
            period.PeriodFuelTypeConstructionList = new List<UI_FuelTypeVoyagePeriodConstruction>();
            CopyFuelTypeConstructionListForPeriod(period);
            return period;
        }

        /// <summary>
        /// Each fuel row is copied into a new object rather than shared, for the same reason as the
        /// period itself.
        /// </summary>
        private void CopyFuelTypeConstructionListForPeriod(UI_VoyagePeriod period)
        {
            foreach (var item in _InitialVoyagePeriodBeforeModify.PeriodFuelTypeConstructionList)
            {
                var itemCopy = new UI_FuelTypeVoyagePeriodConstruction();
                _FuelTypeVoyagePeriodConstructionPropertyManager.CopyProperties(item, itemCopy, false);
                period.PeriodFuelTypeConstructionList.Add(itemCopy);
            }
        }

        protected override bool Add(UI_VoyagePeriod obj)
        {
            // Without a callback nothing is added and failure is reported.
            if (_AddPeriod != null)
            {
                prepare(obj);
                _AddPeriod(obj);
                return true;
            }
            else
                return false;
        }
        protected override bool Save(UI_VoyagePeriod obj, out bool changesHaveBeenMade)
        {
            prepare(obj);
            // Port changes are measured before copying, since the copy can overwrite the
            // snapshot's ids.
            var isChangedPortStart = obj.IdPortStart != _InitialVoyagePeriodBeforeModify.IdPortStart;
            var isChangedPortEnd = obj.IdPortEnd != _InitialVoyagePeriodBeforeModify.IdPortEnd;
            // changesHaveBeenMade reflects only this period-level copy; the fuel-row copies below
            // do not affect it.
            changesHaveBeenMade = _VoyagePeriodPropertyManager.CopyProperties(
                obj,
                _InitialVoyagePeriodBeforeModify,
                true);

            // The port objects are reassigned only when their ids differ, keeping the existing
            // references otherwise.
            if (isChangedPortStart)
                _InitialVoyagePeriodBeforeModify.PortStart = obj.PortStart;
            if (isChangedPortEnd)
                _InitialVoyagePeriodBeforeModify.PortEnd = obj.PortEnd;

            foreach (var item in obj.PeriodFuelTypeConstructionList)
            {
                // Each saved fuel row is written into the snapshot row with the same IdFuelType.
                var forCheckItem = _InitialVoyagePeriodBeforeModify.PeriodFuelTypeConstructionList.Where(i => i.IdFuelType == item.IdFuelType).FirstOrDefault();

                _FuelTypeVoyagePeriodConstructionPropertyManager.CopyProperties(item, forCheckItem, true);
            }

            return true;
        }

        /// <summary>
        /// An AtPort period has no voyage leg, so the end port, its typed name and EC flag, cargo
        /// amount and volume, duration and distance are cleared before adding or saving.
        /// </summary>
        private void prepare(UI_VoyagePeriod obj)
        {
            if (obj.PeriodType == MRV_PeriodType.AtPort)
            {
                if (obj.PortEnd != null)
                    obj.PortEnd = null;
                if (obj.PortEndOther != null)
                    obj.PortEndOther = null;
                if (obj.IsPortEndOtherEC.HasValue)
                    obj.IsPortEndOtherEC = null;

                if (obj.AmountOfCargo.HasValue)
                    obj.AmountOfCargo = null;
                if (obj.CargoVolume.HasValue)
                    obj.CargoVolume = null;
                if (obj.DurationInHours.HasValue)
                    obj.DurationInHours = null;
                if (obj.Distance.HasValue)
                    obj.Distance = null;
            }
        }

        /// <summary>
        /// A null date is ignored, which keeps the last start; otherwise start is date plus the
        /// picked time, e.g. a midnight date plus 08:30 gives 08:30 that day.
        /// </summary>
        private void SetDateTimeStart(DateTime? date, TimeSpan? time)
        {
            if (ModifyTModel == null || !date.HasValue) return;
            ModifyTModel.DateTimeStart = date.Value;
            if (time.HasValue)
                ModifyTModel.DateTimeStart = ModifyTModel.DateTimeStart.Add(time.Value);
            RaisePropertyChanged(() => OnlyDateEnd);
            RaisePropertyChanged(() => OnlyDateStart);
        }
        private void SetDateTimeEnd(DateTime? date, TimeSpan? time)
        {
            // Unlike the start, a null date clears the end; the time is added only when both a
            // date and a time are present.
            if (ModifyTModel == null) return;
            ModifyTModel.DateTimeEnd = date;
            if (ModifyTModel.DateTimeEnd.HasValue && time.HasValue)
                ModifyTModel.DateTimeEnd = ModifyTModel.DateTimeEnd.Value.Add(time.Value);
            RaisePropertyChanged(() => OnlyDateEnd);
            RaisePropertyChanged(() => OnlyDateStart);
        }

        /// <summary>
        /// Add mode reports the newly added object; edit mode reports the snapshot, which Save has
        /// just updated.
        /// </summary>
        private void VoyagePeriodModifyViewModel_OnModifyCommandExecute(UI_VoyagePeriod newObject)
        {
            if (_AfterSavingChanges == null) return;

            if (Action == ActionMode.Add)
                _AfterSavingChanges(newObject);
            else
                _AfterSavingChanges(_InitialVoyagePeriodBeforeModify);
        }

        protected override bool IsValid(UI_VoyagePeriod obj, out string errorMsg)
        {
            // Checks the start port combo, every IDataErrorInfo message on this view model and the
            // duration entry; any failure yields the same input-date message.
            var valid = PortStartInputVM.IsValid()
                && isValidThisProperties()
                && PeriodDuration.IsValidEnter();

            if (!valid)
            {
                errorMsg = UIMessager.Properties.Resources.mErIncorrectInputDate;
                return false;
            }
            // Only when these local checks pass does the base validation run.
            return base.IsValid(obj, out errorMsg);
        }

        #endregion

        #region IDataErrorInfo

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case nameof(OnlyDateStart):
                        // A cleared start date is reported first; otherwise both date fields
                        // report an error only when an end exists and the start is after it.
                        return MVVMHelper.Validators.ValidatorVM.CheckOnNull(OnlyDateStart) ??
                               (ModifyTModel.DateTimeEnd.HasValue && ModifyTModel.DateTimeStart > ModifyTModel.DateTimeEnd.Value ? 
                                    ResourcesMsg.mErIncorrectStarAndEndDate :                               
                                    null);
                    case nameof(OnlyDateEnd):
                        // A missing end is accepted, since a period may stay open.
                        return (ModifyTModel.DateTimeEnd.HasValue && ModifyTModel.DateTimeStart > ModifyTModel.DateTimeEnd.Value) ?
                                    ResourcesMsg.mErIncorrectStarAndEndDate :
                                    null;
                    
                }
                return null;
            }
        }
        private bool isValidThisProperties()
        {
            // Runs the indexer for each public property name through reflection; only the two date
            // names can return a message, so this amounts to the date checks.
            foreach (var property in this.GetType().GetProperties())
            {
                if (this[property.Name] != null)
                {
                    return false;
                }
            }
            return true;
        }
        public string Error
        {
            // No object-level error is reported; all errors come from the per-property indexer.
            get { return null; }
        }
        #endregion
    }
}
