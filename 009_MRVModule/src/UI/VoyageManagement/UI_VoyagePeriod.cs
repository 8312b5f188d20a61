/*
 * Provides the bindable models for voyage periods and checks a voyage's ordered period list.
 * UI_VoyagePeriod passes its fields through to an MRV_VoyagePeriod. It builds port wrappers lazily
 * and resolves each port end from either a known port or free text, using the start port for
 * AtPort periods. When an entity is set, its fuel rows become UI_FuelTypeVoyagePeriod items.
 * PeriodFuelTypeConstructionListGenerate merges those rows with the fuels assigned to the ship
 * into editable rows, and each row's State reports whether it should be added or deleted.
 * VoyagePeriodWithRequirementsViewModel flags missing end data and overlaps. Its flags only become
 * meaningful after FillInRequirementInfoForPeriodList has linked each period to its predecessor.
 */
using MRVModule.UI.Directories;
using DBServices.MRV;
using MVVMHelper.Validators;
using System;
using System.Collections.Generic;
using DBServices;
using System.Linq.Expressions;
using System.Linq;
using Resources;
using UI = global::UI;
using ViewModelBaseSolutions.UIEntityHelper;

namespace MRVModule.UI.VoyageManagement
{
    public class UI_VoyagePeriod : UI_ChangingEntity<MRV_VoyagePeriod>
    {
        /// <summary>
        /// Cached port wrappers, created on first read by the PortStart and PortEnd getters and
        /// replaced by their setters.
        /// </summary>
        private UI_Port _PortEnd;
        private UI_Port _PortStart;
        private List<UI_FuelTypeVoyagePeriod> _PeriodFuelTypeList;
        private List<UI_FuelTypeVoyagePeriodConstruction> _PeriodFuelTypeConstructionList;

        #region Properties

        public int? IDOuter { get { return _entity.IDOuter; } }

        public int IdVoyage
        {
            get { return _entity.IdVoyage; }
            set
            {
                _entity.IdVoyage = value;
                RaisePropertyChanged(() => this.IdVoyage);
            }
        }

        /// <summary>
        /// AmountOfCargo is also re-announced, so bound views re-read it whenever the period type
        /// changes.
        /// </summary>
        public MRV_PeriodType PeriodType
        {
            get { return _entity.PeriodType; }
            set
            {
                _entity.PeriodType = value;
                RaisePropertyChanged(() => this.PeriodType);
                RaisePropertyChanged(() => this.AmountOfCargo);
            }
        }

        public bool IsMRV
        {
            get { return _entity.IsMRV; }
            set
            {
                _entity.IsMRV = value;
                RaisePropertyChanged(() => this.IsMRV);
            }
        }

        public int? IdPortStart
        {
            get { return _entity.IdPortStart; }
            set
            {
                _entity.IdPortStart = value;
                RaisePropertyChanged(() => this.IdPortStart);
            }
        }

        /// <summary>
        /// Free-text start port, used for display when no known port is set; IsPortStartOtherEC
        /// carries its EC flag.
        /// </summary>
        public string PortStartOther
        {
            get { return _entity.PortStartOther; }
            set
            {
                _entity.PortStartOther = value;
                RaisePropertyChanged(() => this.PortStartOther);
            }
        }

        public bool? IsPortStartOtherEC
        {
            get { return _entity.IsPortStartOtherEC; }
            set
            {
                _entity.IsPortStartOtherEC = value;
                RaisePropertyChanged(() => this.IsPortStartOtherEC);
            }
        }

        public int? IdPortEnd
        {
            get { return _entity.IdPortEnd; }
            set
            {
                _entity.IdPortEnd = value;
                RaisePropertyChanged(() => this.IdPortEnd);
            }
        }

        public string PortEndOther
        {
            get { return _entity.PortEndOther; }
            set
            {
                _entity.PortEndOther = value;
                RaisePropertyChanged(() => this.PortEndOther);
            }
        }

        public bool? IsPortEndOtherEC
        {
            get { return _entity.IsPortEndOtherEC; }
            set
            {
                _entity.IsPortEndOtherEC = value;
                RaisePropertyChanged(() => this.IsPortEndOtherEC);
            }
        }

        public DateTime DateTimeStart
        {
            get { return _entity.DateTimeStart; }
            set
            {
                _entity.DateTimeStart = value;
                RaisePropertyChanged(() => this.DateTimeStart);
            }
        }

        public DateTime? DateTimeEnd
        {
            get { return _entity.DateTimeEnd; }
            set
            {
                _entity.DateTimeEnd = value;
                RaisePropertyChanged(() => this.DateTimeEnd);
            }
        }

        public string Description_Company
        {
            get { return _entity.Description_Company; }
            set
            {
                _entity.Description_Company = value;
                RaisePropertyChanged(() => this.Description_Company);
            }
        }

        public string Description_Ship
        {
            get { return _entity.Description_Ship; }
            set
            {
                _entity.Description_Ship = value;
                RaisePropertyChanged(() => this.Description_Ship);
            }
        }

        public decimal? Distance
        {
            get { return _entity.Distance; }
            set
            {
                _entity.Distance = value;
                RaisePropertyChanged(() => this.Distance);
            }
        }

        public decimal? AmountOfCargo
        {
            get { return _entity.AmountOfCargo; }
            set
            {
                _entity.AmountOfCargo = value;
                RaisePropertyChanged(() => this.AmountOfCargo);
            }
        }

        public int? DurationInHours
        {
            get { return _entity.DurationInHours; }
            set
            {
                _entity.DurationInHours = value;
                RaisePropertyChanged(() => this.DurationInHours);
            }
        }

        public decimal? CargoVolume
        {
            get { return _entity.CargoVolume; }
            set
            {
                _entity.CargoVolume = value;
                RaisePropertyChanged(() => this.CargoVolume);
            }
        }

        public decimal? DynamicFuel
        {
            get { return _entity.DynamicFuel; }
            set
            {
                _entity.DynamicFuel = value;
                RaisePropertyChanged(() => this.DynamicFuel);
            }
        }

        public decimal? HeatFuel
        {
            get { return _entity.HeatFuel; }
            set
            {
                _entity.HeatFuel = value;
                RaisePropertyChanged(() => this.HeatFuel);
            }
        }

        /// <summary>
        /// Built once: from the entity's loaded PortEnd when there is one, otherwise from a bare
        /// MRV_Port carrying only the id. For example, IdPortEnd 5 with no loaded port gives a
        /// wrapper over MRV_Port { Id = 5 }. The getter returns null when there is no id and no
        /// cached wrapper.
        /// </summary>
        public UI_Port PortEnd
        {
            get
            {
                if (_PortEnd == null && IdPortEnd.HasValue)
                {
                    if (_entity.PortEnd != null)
                        _PortEnd = new UI_Port(_entity.PortEnd);
                    else
                    {
                        var item = new MRV_Port() { Id = IdPortEnd.Value };
                        _PortEnd = new UI_Port(item);
                    }
                }
                return _PortEnd;
            }
            set
            {
                // Caches the wrapper and copies its id, so IdPortEnd stays in step; assigning null
                // clears the id.
                _PortEnd = value;
                IdPortEnd = value == null ? (int?)null : value.Id;
                RaisePropertyChanged(() => this.PortEnd);
            }
        }

        public UI_Port PortStart
        {
            get
            {
                if (_PortStart == null && IdPortStart.HasValue)
                {
                    if (_entity.PortStart != null)
                        _PortStart = new UI_Port(_entity.PortStart);
                    else
                    {
                        var item = new MRV_Port() { Id = IdPortStart.Value };
                        _PortStart = new UI_Port(item);
                    }
                }
                return _PortStart;
            }
            set
            {
                // Same pairing as PortEnd: the wrapper and IdPortStart change together, and null
                // clears the id.
                _PortStart = value;
                IdPortStart = value == null ? (int?)null : value.Id;
                RaisePropertyChanged(() => this.PortStart);
            }
        }

        public UI_Port PortEndResult
        {
            get
            {
                // An AtPort period ends where it starts, so the start port stands in for the end.
                return PeriodType == MRV_PeriodType.AtPort ? PortStart : PortEnd;
            }
        }

        /// <summary>
        /// The free-text end follows the same AtPort substitution as PortEndResult.
        /// </summary>
        public string PortEndOtherResult
        {
            get
            {
                return PeriodType == MRV_PeriodType.AtPort ? PortStartOther : PortEndOther;
            }
        }

        /// <summary>
        /// Prefers the known port's name, then non-blank free text, then null. Whitespace-only free
        /// text therefore shows as null, not as blank text.
        /// </summary>
        public string PortStartForViewing
        {
            get
            {
                return PortStart != null ? PortStart.Name :
                    !string.IsNullOrWhiteSpace(PortStartOther) ? PortStartOther : null;
            }
        }

        /// <summary>
        /// For an AtPort period starting at a port named X, this returns X whatever the end fields
        /// hold. Other period types use the same fallback order as the start.
        /// </summary>
        public string PortEndForViewing
        {
            get
            {
                return PeriodType == MRV_PeriodType.AtPort ? PortStartForViewing :
                    PortEnd != null ? PortEnd.Name :
                    !string.IsNullOrWhiteSpace(PortEndOther) ? PortEndOther : null;
            }
        }

        /// <summary>
        /// Uses the known port's EC flag first, then the free-text flag; an unset free-text flag
        /// counts as false.
        /// </summary>
        public bool IsPortStartECForViewing
        {
            get
            {
                return PortStart != null ? PortStart.IsEC :
                    IsPortStartOtherEC.HasValue ? IsPortStartOtherEC.Value : false;
            }
        }
        public bool IsPortEndECForViewing
        {
            get
            {
                return PeriodType == MRV_PeriodType.AtPort ? IsPortStartECForViewing :
                    PortEnd != null ? PortEnd.IsEC :
                    IsPortEndOtherEC.HasValue ? IsPortEndOtherEC.Value : false;
            }
        }

        public IChangeInfo ChangeInfo
        {
            get { return _entity.ChangeInfoForViewing; }
        }


        /// <summary>
        /// Only assigning a whole new list raises a notification; adding to or removing from the
        /// list does not.
        /// </summary>
        public List<UI_FuelTypeVoyagePeriod> PeriodFuelTypeList
        {
            get
            {
                return _PeriodFuelTypeList;
            }
            set
            {
                _PeriodFuelTypeList = value;
                RaisePropertyChanged(() => this.PeriodFuelTypeList);
            }
        }

        public List<UI_FuelTypeVoyagePeriodConstruction> PeriodFuelTypeConstructionList
        {
            get
            {
                return _PeriodFuelTypeConstructionList;
            }
            set
            {
                _PeriodFuelTypeConstructionList = value;
                RaisePropertyChanged(() => this.PeriodFuelTypeConstructionList);
            }
        }
        #endregion

        #region Constructors

        public UI_VoyagePeriod()
            : base()
        { }

        public UI_VoyagePeriod(int id)
            : this(new MRV_VoyagePeriod(id))
        { }

        public UI_VoyagePeriod(MRV_VoyagePeriod entity)
            : base(entity)
        { }
        #endregion

        /// <summary>
        /// The base call must come first so that generateFuelTypes reads the newly set entity.
        /// </summary>
        public override void SetEntity(MRV_VoyagePeriod entity)
        {
            base.SetEntity(entity);
            generateFuelTypes();
        }
        /// <summary>
        /// Wraps each of the entity's FuelTypes; does nothing when FuelTypes is null.
        /// </summary>
        private void generateFuelTypes()
        {
            if (_entity.FuelTypes != null)
            {
                // The list is only built when none exists yet, so an existing list is kept as it
                // is.
                if (PeriodFuelTypeList == null)
                {
                    PeriodFuelTypeList = new List<UI_FuelTypeVoyagePeriod>();
                    foreach (var item in _entity.FuelTypes)
                        PeriodFuelTypeList.Add(new UI_FuelTypeVoyagePeriod(item));
                }
            }
        }
        /// <summary>
        /// Rebuilds the editable fuel rows. Each existing period fuel row is marked by whether the
        /// ship has that fuel. Then each ship fuel with no row gets a new row. For example, period
        /// rows for fuels 1 and 2 with ship fuels 2 and 3 give three rows: 1 (not assigned), 2
        /// (assigned) and 3 (new, assigned). fuelTypesAssignedToShip must not be null, because
        /// Where throws on null.
        /// </summary>
        public void PeriodFuelTypeConstructionListGenerate(List<UI_FuelType> fuelTypesAssignedToShip)
        {
            // A fresh list replaces any previous one on every call, so repeated calls do not pile
            // up rows.
            PeriodFuelTypeConstructionList = new List<UI_FuelTypeVoyagePeriodConstruction>();
            if (PeriodFuelTypeList == null)
                PeriodFuelTypeList = new List<UI_FuelTypeVoyagePeriod>();
            foreach (var item in PeriodFuelTypeList)
            {
                UI_FuelTypeVoyagePeriodConstruction construction = new UI_FuelTypeVoyagePeriodConstruction(item.GetEntity());
                construction.IsFuelTypeAssignedToShip = fuelTypesAssignedToShip.Where(i => i.Id == item.IdFuelType).Any();
                PeriodFuelTypeConstructionList.Add(construction);
            }

            foreach (var item in fuelTypesAssignedToShip)
            {
                if (!PeriodFuelTypeList.Where(i => i.IdFuelType == item.Id).Any())
                {
                    // A new row has Id 0, so its State becomes CheckForAdding once a consumption
                    // above zero is entered.
                    UI_FuelTypeVoyagePeriodConstruction construction = new UI_FuelTypeVoyagePeriodConstruction() { IdFuelType = item.Id, FuelType = item, IdVoyagePeriod = this.Id, IsFuelTypeAssignedToShip = true };
                    PeriodFuelTypeConstructionList.Add(construction);
                }
            }
        }
        #region Validation

        /// <summary>
        /// No column has a rule here, so every column passes.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    default:
                        return null;
                }
            }


        }
        #endregion

        /// <summary>
        /// Two unsaved periods (both Id 0) are equal when their displayed start and end ports and
        /// their start and end times match. All other comparisons go to the base. For example, two
        /// new periods both from port A at the same start time with no end port and no end time are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is UI_VoyagePeriod && this.Id == 0 && (obj as UI_VoyagePeriod).Id == 0)
            {
                var other = obj as UI_VoyagePeriod;
                // string.Equals already copes with null on either side; the end-port and end-time
                // clauses handle null the same way by hand.
                return string.Equals(PortStartForViewing, other.PortStartForViewing) &&
                    ((PortEndForViewing != null && PortEndForViewing.Equals(other.PortEndForViewing)) ||
                     (PortEndForViewing == null && other.PortEndForViewing == null)) &&
                    DateTimeStart.Equals(other.DateTimeStart) &&
                    ((DateTimeEnd.HasValue && DateTimeEnd.Value.Equals(other.DateTimeEnd)) ||
                     (!DateTimeEnd.HasValue && !other.DateTimeEnd.HasValue));
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    /// <summary>
    /// A period's consumption row for one fuel type; the FuelType and Period wrappers are built
    /// lazily from the entity's loaded references.
    /// </summary>
    public class UI_FuelTypeVoyagePeriod : UI_ChangingEntity<MRV_FuelTypeVoyagePeriod>
    {
        private UI_FuelType _FuelType;
        private UI_VoyagePeriod _Period;
        #region Properties

        public int IdFuelType
        {
            get { return _entity.IdFuelType; }
            set { _entity.IdFuelType = value; RaisePropertyChanged(() => this.IdFuelType); }
        }
        public int IdVoyagePeriod
        {
            get { return _entity.IdVoyagePeriod; }
            set { _entity.IdVoyagePeriod = value; RaisePropertyChanged(() => this.IdVoyagePeriod); }
        }
        public decimal? Consumption
        {
            get { return _entity.Consumption; }
            set { _entity.Consumption = value; RaisePropertyChanged(() => this.Consumption); }
        }
        public UI_FuelType FuelType
        {
            get
            {
                if (_FuelType == null && _entity.FuelType != null)
                    _FuelType = new UI_FuelType(_entity.FuelType);
                return _FuelType;
            }
            set
            {
                _FuelType = value;
                // Clearing the fuel type stores id 0, not a null id.
                IdFuelType = value == null ? 0 : value.Id;
                RaisePropertyChanged(() => this.FuelType);
            }
        }
        public UI_VoyagePeriod Period
        {
            get
            {
                if (_Period == null && _entity.Period != null)
                    _Period = new UI_VoyagePeriod(_entity.Period);
                return _Period;
            }
            set
            {
                _Period = value;
                // Clearing the period likewise stores id 0.
                IdVoyagePeriod = value == null ? 0 : value.Id;
                RaisePropertyChanged(() => this.Period);
            }
        }
        #endregion

        #region Constructors

        public UI_FuelTypeVoyagePeriod()
            : base()
        { }

        public UI_FuelTypeVoyagePeriod(int id)
            : this(new MRV_FuelTypeVoyagePeriod(id))
        { }

        public UI_FuelTypeVoyagePeriod(MRV_FuelTypeVoyagePeriod entity)
            : base(entity)
        { }
        #endregion


        #region Validation

        public override string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    default:
                        return null;
                }
            }


        }
        #endregion
    }
    /// <summary>
    /// An editable fuel row that adds, outside the entity, a flag for fuels assigned to the ship
    /// and a delete mark, and that derives State from them.
    /// </summary>
    public class UI_FuelTypeVoyagePeriodConstruction : UI_FuelTypeVoyagePeriod
    {
        private bool _IsFuelTypeAssignedToShip;
        private bool _IsCheckAsDeleted;
        #region Properties

        /// <summary>
        /// Hides the base Id: reads go to the base, writes go straight to the entity. Code that
        /// holds the row as its base type does not see this setter.
        /// </summary>
        public new int Id
        {
            get { return base.Id; }
            set
            {
                _entity.Id = value;
            }
        }
        public bool IsFuelTypeAssignedToShip
        {
            get { return _IsFuelTypeAssignedToShip; }
            set { _IsFuelTypeAssignedToShip = value; RaisePropertyChanged(() => this.IsFuelTypeAssignedToShip); }
        }
        /// <summary>
        /// Rules: a new row (Id 0) with consumption above zero is CheckForAdding. A saved row (Id
        /// above 0) with no consumption, zero consumption or a delete mark is CheckForDeleting.
        /// Anything else is None. For example, Id 7 with consumption 3 and IsCheckAsDeleted true
        /// gives CheckForDeleting, and Id 0 with no consumption gives None. State raises no
        /// notification of its own.
        /// </summary>
        public global::UI.UI_CheckedState State
        {
            get
            {
                if (Id == 0 && Consumption.HasValue && Consumption.Value > 0)
                    return global::UI.UI_CheckedState.CheckForAdding;

                if (Id > 0 &&
                    (!Consumption.HasValue || Consumption.Value == 0 || IsCheckAsDeleted))
                    return global::UI.UI_CheckedState.CheckForDeleting;

                return global::UI.UI_CheckedState.None;
            }
        }
        public bool IsCheckAsDeleted
        {
            get { return _IsCheckAsDeleted; }
            set { _IsCheckAsDeleted = value; RaisePropertyChanged(() => this.IsCheckAsDeleted); }
        }
        #endregion

        #region Constructors

        public UI_FuelTypeVoyagePeriodConstruction()
            : base()
        { }

        public UI_FuelTypeVoyagePeriodConstruction(int id)
            : base(new MRV_FuelTypeVoyagePeriod(id))
        { }

        public UI_FuelTypeVoyagePeriodConstruction(MRV_FuelTypeVoyagePeriod entity)
            : base(entity)
        { }
        #endregion

    }

    /// <summary>
    /// Pairs a period with its voyage and, once linked by FillInRequirementInfoForPeriodList, with
    /// the period before it, and exposes flags for unmet input rules.
    /// </summary>
    class VoyagePeriodWithRequirementsViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        /// <summary>
        /// An end date is required on every period except the last one of an open voyage; when the
        /// voyage is closed, the last period needs one too.
        /// </summary>
        public bool IsNotMeetRequirement_OnDateEnd { get { return (IsLastPeriod == false || _Voyage.IsClose) && !Period.DateTimeEnd.HasValue; } }
        /// <summary>
        /// Same rule as the end date, checked against the displayed end port, so an AtPort period is
        /// judged by its start port and a free-text port counts as present.
        /// </summary>
        public bool IsNotMeetRequirement_OnPortEnd { get { return (IsLastPeriod == false || _Voyage.IsClose) && string.IsNullOrEmpty(Period.PortEndForViewing); } }
        /// <summary>
        /// Flags an overlap only when the previous period has an end and this period starts
        /// strictly before it. For example, a previous end of 10:00 and a start of 09:00 gives
        /// true, while equal times give false.
        /// </summary>
        public bool IsNotMeetRequirement_OnIntersection
        {
            get
            {
                return _PreviousPeriod == null ? false : !_PreviousPeriod.DateTimeEnd.HasValue ? false : Period.DateTimeStart < _PreviousPeriod.DateTimeEnd.Value ? true : false;
            }
        }
        public bool IsNotMeetRequirements { get { return IsNotMeetRequirement_OnDateEnd == true || IsNotMeetRequirement_OnPortEnd == true || IsNotMeetRequirement_OnIntersection == true; } }
        /// <summary>
        /// Text is given only while an overlap is flagged, and null otherwise. The previous end can
        /// be formatted directly because an overlap requires it to have a value, while a missing
        /// end for this period shows the not-selected text.
        /// </summary>
        public string PeriodsIntersectionText
        {
            get
            {
                var converter = new global::Converters.ToStringFormat.DateToShortDateAndTimeStringConverter();
                return IsNotMeetRequirement_OnIntersection == true ? string.Format(Properties.Resources.txtPeriodInputRule_IntersectionPart2, converter.Convert(Period.DateTimeStart, typeof(string), null, null),
                                                             Period.DateTimeEnd.HasValue ? converter.Convert(Period.DateTimeEnd, typeof(string), null, null) : Resources.Properties.Resources.txtNotSelected,
                                                             converter.Convert(_PreviousPeriod.DateTimeStart, typeof(string), null, null),
                                                             converter.Convert(_PreviousPeriod.DateTimeEnd, typeof(string), null, null)) : null;
            }
        }

        /// <summary>
        /// Period is fixed by the constructor, while _PreviousPeriod and IsLastPeriod are filled in
        /// by FillInRequirementInfoForPeriodList.
        /// </summary>
        public UI_VoyagePeriod Period { get; private set; }
        private UI_VoyagePeriod _PreviousPeriod { get; set; }
        public bool IsLastPeriod { get; set; }
        private UI_Voyage _Voyage { get; set; }

        public VoyagePeriodWithRequirementsViewModel(UI_VoyagePeriod period, UI_Voyage voyage)
            : base()
        {
            Period = period;
            _Voyage = voyage;
        }

        /// <summary>
        /// Re-announces the four rule flags; PeriodsIntersectionText is not among them.
        /// </summary>
        public void Refresh()
        {
            RaisePropertyChanged(() => this.IsNotMeetRequirement_OnDateEnd);
            RaisePropertyChanged(() => this.IsNotMeetRequirement_OnPortEnd);
            RaisePropertyChanged(() => this.IsNotMeetRequirement_OnIntersection);
            RaisePropertyChanged(() => this.IsNotMeetRequirements);
        }
        /// <summary>
        /// The list must already be in period order, because each item is linked to the entry
        /// before it. For example, with items A, B and C, A gets no predecessor, B gets A, and C
        /// gets B and is marked last. Each item is refreshed right after it is linked. An empty
        /// list does nothing.
        /// </summary>
        public static void FillInRequirementInfoForPeriodList(List<VoyagePeriodWithRequirementsViewModel> sortlist)
        {
            UI_VoyagePeriod previous = null;
            int all = sortlist.Count;

            for (int i = 0; i < all; i++)
            {
                var item = sortlist.ElementAt(i);
                item._PreviousPeriod = previous;
                item.IsLastPeriod = ((i + 1) == all);
                previous = item.Period;
                item.Refresh();
            }
        }

        /// <summary>
        /// Two items are equal when their wrapped periods are equal under UI_VoyagePeriod.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is VoyagePeriodWithRequirementsViewModel)
            {
                if (obj != null)
                    return Period.Equals((obj as VoyagePeriodWithRequirementsViewModel).Period);
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

}
