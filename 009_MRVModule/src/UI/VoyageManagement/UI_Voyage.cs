/*
 * Wraps an MRV_Voyage entity as a bindable view model: most properties read and write straight
 * through to the entity and raise change notifications, including for the derived display
 * properties that depend on them. When an entity is set, SetEntity wraps its periods once and then
 * picks the start and end periods, preferring those the entity already carries and otherwise
 * taking the earliest and latest by start time. The start and end ports and times shown to the
 * user come from those periods, while an open voyage's end port comes from PortEnd or free text.
 * Add and Save convert UI period and fuel-type lists to entity lists and pass them to the entity's
 * complex add and save calls.
 */
using DBServices;
using DBServices.MRV;
using MRVModule.UI.Directories;
using System;
using System.Collections.Generic;
using System.Linq;
using ViewModelBaseSolutions.UIEntityHelper;

namespace MRVModule.UI.VoyageManagement
{
    public class UI_Voyage : UI_ChangingEntity<MRV_Voyage>
    {
        public int? IdShip
        {
            get { return _entity.IdShip; }
            set
            {
                _entity.IdShip = value;
                RaisePropertyChanged(() => IdShip);
            }
        }
        public int Number
        {
            get { return _entity.Number; }
            set
            {
                _entity.Number = value;
                RaisePropertyChanged(() => Number);
            }
        }
        /// <summary>
        /// Closing or reopening the voyage switches where the end port and end time come from, so
        /// both derived properties are re-announced along with IsClose.
        /// </summary>
        public bool IsClose
        {
            get { return _entity.IsClose; }
            set
            {
                _entity.IsClose = value;
                RaisePropertyChanged(() => IsClose);
                RaisePropertyChanged(() => PortEndForViewing);
                RaisePropertyChanged(() => DateTimeEnd);
            }
        }
        public int? IdPortEnd
        {
            get { return _entity.IdPortEnd; }
            set
            {
                _entity.IdPortEnd = value;
                RaisePropertyChanged(() => IdPortEnd);
            }
        }
        /// <summary>
        /// Free-text end port used when no port is selected; PortEndForViewing falls back to it,
        /// hence the extra notification.
        /// </summary>
        public string PortEndOther
        {
            get { return _entity.PortEndOther; }
            set
            {
                _entity.PortEndOther = value;
                RaisePropertyChanged(() => PortEndOther);
                RaisePropertyChanged(() => PortEndForViewing);
            }
        }
        public string Description_Ship
        {
            get { return _entity.Description_Ship; }
            set
            {
                _entity.Description_Ship = value;
                RaisePropertyChanged(() => Description_Ship);
            }
        }
        public string Description_Company
        {
            get { return _entity.Description_Company; }
            set
            {
                _entity.Description_Company = value;
                RaisePropertyChanged(() => Description_Company);
            }
        }
        /// <summary>
        /// Cached wrapper, filled lazily by the getter or directly by the setter.
        /// </summary>
        private UI_Port _PortEnd;
        public UI_Port PortEnd
        {
            get
            {
                // Built only once and only when an end port id exists: it wraps the entity's
                // loaded port, or else a new MRV_Port holding only that id.
                if (_PortEnd == null && IdPortEnd.HasValue)
                {
                    if (_entity.PortEnd != null) _PortEnd = new UI_Port(_entity.PortEnd);
                    else
                    {
                        var portEnd = new MRV_Port();
                        portEnd.Id = IdPortEnd.Value;

                        _PortEnd = new UI_Port(portEnd);
                    }
                }

                return _PortEnd;
            }
            set
            {
                _PortEnd = value;
                // Keeps the stored id in step with the chosen port; assigning null clears the id
                // too.
                IdPortEnd = value != null ? value.Id : (int?)null;

                RaisePropertyChanged(() => PortEnd);
                RaisePropertyChanged(() => PortEndForViewing);
            }
        }
        /// <summary>
        /// Wrappers of the entity's periods, created once by generatePeriods.
        /// </summary>
        private List<UI_VoyagePeriod> _Periods;
        public List<UI_VoyagePeriod> Periods
        {
            get { return _Periods; }
            set
            {
                _Periods = value;
                RaisePropertyChanged(() => Periods);
            }
        }
        private UI_VoyagePeriod _PeriodStart;
        /// <summary>
        /// Start port and start time are read from this period, so their bindings are refreshed
        /// with it.
        /// </summary>
        public UI_VoyagePeriod PeriodStart
        {
            get { return _PeriodStart; }
            set
            {
                _PeriodStart = value;
                RaisePropertyChanged(() => PeriodStart);
                RaisePropertyChanged(() => PortStartForViewing);
                RaisePropertyChanged(() => DateTimeStart);
            }
        }

        private UI_VoyagePeriod _PeriodEnd;
        /// <summary>
        /// End port and end time read this period only while the voyage is closed.
        /// </summary>
        public UI_VoyagePeriod PeriodEnd
        {
            get { return _PeriodEnd; }
            set
            {
                _PeriodEnd = value;
                RaisePropertyChanged(() => PeriodEnd);
                RaisePropertyChanged(() => PortEndForViewing);
                RaisePropertyChanged(() => DateTimeEnd);
            }
        }
        public string PortStartForViewing
        {
            get { return PeriodStart != null ? PeriodStart.PortStartForViewing : null; }
        }
        public string PortEndForViewing
        {
            get
            {
                // A closed voyage shows the end port of its last period; an open one shows the
                // chosen port's name, else non-blank free text, else null. A closed voyage without
                // PeriodEnd shows null.
                if (IsClose && PeriodEnd != null)
                    return PeriodEnd.PortEndForViewing;
                else
                    if (!IsClose)
                        return PortEnd != null ? PortEnd.Name : !string.IsNullOrWhiteSpace(PortEndOther) ? PortEndOther : null;
                    else
                        return null;
            }
        }
        public DateTime? DateTimeStart
        {
            get
            {
                return PeriodStart != null ? PeriodStart.DateTimeStart : (DateTime?)null;
            }
        }
        //сделано так, а не через DateTimeEnd => PeriodEnd != null ? PeriodEnd.DateTimeEnd : (DateTime?)null;, тк в разные моменты времени Periods могут быт null, тогда не переопределится значение DateTimeEnd
        public DateTime? DateTimeEnd
        {
            get
            {
                return IsClose && PeriodEnd != null ? PeriodEnd.DateTimeEnd : (DateTime?)null;
            }
        }

        /// <summary>
        /// Local override of the entity's flag; until the setter runs, the entity's value is
        /// reported.
        /// </summary>
        private bool? _HasMRVPeriod;
        public bool HasMRVPeriod
        {
            get
            {
                return _HasMRVPeriod.HasValue ? _HasMRVPeriod.Value : _entity.HasMRVPeriod;
            }
            set
            {
                _HasMRVPeriod = value;
                RaisePropertyChanged(() => HasMRVPeriod);
            }
        }
        /// <summary>
        /// Same pattern as HasMRVPeriod: a null local value falls back to the entity's distance, so
        /// setting null restores the entity value rather than clearing it.
        /// </summary>
        private decimal? _Distance;
        public decimal? Distance
        {
            get
            {
                return _Distance.HasValue ? _Distance : _entity.Distance;
            }
            set
            {
                _Distance = value;
                RaisePropertyChanged(() => Distance);
            }
        }

        public IChangeInfo ChangeInfo
        {
            get
            {
                return _entity.ChangeInfoForViewing;
            }
        }
        public bool HasChanges
        {
            get { return _entity.HasChanges; }
            set
            {
                _entity.HasChanges = value;
                RaisePropertyChanged(() => HasChanges);
            }
        }

        public UI_Voyage() { }
        public UI_Voyage(int id) : this(new MRV_Voyage(id)) { }
        public UI_Voyage(MRV_Voyage entity) : base(entity) { }
        /// <summary>
        /// Periods must be wrapped before the start and end periods are chosen, since the fallback
        /// choice searches the wrapped list.
        /// </summary>
        public override void SetEntity(MRV_Voyage entity)
        {
            base.SetEntity(entity);
            generatePeriods();
            definePeriodsStartAndEnd();
        }
        private void generatePeriods()
        {
            // Skipped once a wrapper list exists, so later SetEntity calls keep the existing list.
            if (_entity.Periods != null && Periods == null)
            {
                Periods = new List<UI_VoyagePeriod>();
                foreach (var period in _entity.Periods)
                    Periods.Add(new UI_VoyagePeriod(period));
            }
        }
        private void definePeriodsStartAndEnd()
        {
            // Returns early when a start period is already chosen, which also skips choosing the
            // end period.
            if (PeriodStart != null) return;

            // An entity-supplied start period wins; otherwise the earliest by DateTimeStart is
            // taken, e.g. of periods starting at 10:00 and 08:00, the 08:00 one.
            if (_entity.PeriodStart != null) PeriodStart = new UI_VoyagePeriod(_entity.PeriodStart);
            else
                if (Periods != null)
                PeriodStart = Periods.OrderBy(p => p.DateTimeStart).FirstOrDefault();

            // An end period is chosen only for a closed voyage that has none yet, again preferring
            // the entity's, else the period with the latest start time; an open voyage gets none
            // here.
            if (IsClose && PeriodEnd == null)
            {
                if (_entity.PeriodEnd != null) PeriodEnd = new UI_VoyagePeriod(_entity.PeriodEnd);
                else
                    if (Periods != null)
                    PeriodEnd = Periods.OrderByDescending(p => p.DateTimeStart).FirstOrDefault();

            }
        }


        /// <summary>
        /// Loads change details into the entity and notifies ChangeInfo so bindings reread it.
        /// </summary>
        public void LoadChangeInfo()
        {
            _entity.LoadChangeInfoForView(true, true);
            RaisePropertyChanged(() => ChangeInfo);
        }

        /// <summary>
        /// Converts the wrapped periods and each period's fuel-type list to entity lists, pairing
        /// every fuel list with its period's entity, then hands both to AddComplex; a null
        /// fuel-type list yields an empty pairing list.
        /// </summary>
        public void Add(List<UI_VoyagePeriod> periods, List<KeyValuePair<UI_VoyagePeriod, List<UI_FuelTypeVoyagePeriod>>> itemFuelTypes)
        {
            List<MRV_VoyagePeriod> tPeriods = UIEntityListConvertor.GetTEntityList<UI_VoyagePeriod, MRV_VoyagePeriod>(periods);
            List<KeyValuePair<MRV_VoyagePeriod, List<MRV_FuelTypeVoyagePeriod>>> tPeriodFuelTypes = new List<KeyValuePair<MRV_VoyagePeriod, List<MRV_FuelTypeVoyagePeriod>>>();
            if (itemFuelTypes != null)
            {
                foreach (var periodFuelType in itemFuelTypes)
                {
                    List<MRV_FuelTypeVoyagePeriod> tPeriodFuelType = UIEntityListConvertor.GetTEntityList<UI_FuelTypeVoyagePeriod, MRV_FuelTypeVoyagePeriod>(periodFuelType.Value);
                    tPeriodFuelTypes.Add(new KeyValuePair<MRV_VoyagePeriod, List<MRV_FuelTypeVoyagePeriod>>(periodFuelType.Key.GetEntity(), tPeriodFuelType));
                }
            }

            _entity.AddComplex(tPeriods, tPeriodFuelTypes);
        }

        /// <summary>
        /// Same conversion as Add for the four change lists, then returns whatever SaveComplex
        /// reports.
        /// </summary>
        public bool Save(List<UI_VoyagePeriod> periodsForAdding, List<UI_VoyagePeriod> periodsForDeleting,
                         List<KeyValuePair<UI_VoyagePeriod, List<UI_FuelTypeVoyagePeriod>>> periodFuelTypesForAdding,
                         List<UI_FuelTypeVoyagePeriod> periodFuelTypesForDeleting)
        {
            List<MRV_VoyagePeriod> tPeriodsForAdding = UIEntityListConvertor.GetTEntityList<UI_VoyagePeriod, MRV_VoyagePeriod>(periodsForAdding);
            List<MRV_VoyagePeriod> tPeriodsForDeleting = UIEntityListConvertor.GetTEntityList<UI_VoyagePeriod, MRV_VoyagePeriod>(periodsForDeleting);
            List<MRV_FuelTypeVoyagePeriod> tPeriodFuelTypesForDeleting = UIEntityListConvertor.GetTEntityList<UI_FuelTypeVoyagePeriod, MRV_FuelTypeVoyagePeriod>(periodFuelTypesForDeleting);
            List<KeyValuePair<MRV_VoyagePeriod, List<MRV_FuelTypeVoyagePeriod>>> tPeriodFuelTypesForAdding = new List<KeyValuePair<MRV_VoyagePeriod, List<MRV_FuelTypeVoyagePeriod>>>();
            if (periodFuelTypesForAdding != null)
            {
                foreach (var periodFuelType in periodFuelTypesForAdding)
                {
                    List<MRV_FuelTypeVoyagePeriod> tPeriodFuelType = UIEntityListConvertor.GetTEntityList<UI_FuelTypeVoyagePeriod, MRV_FuelTypeVoyagePeriod>(periodFuelType.Value);
                    tPeriodFuelTypesForAdding.Add(new KeyValuePair<MRV_VoyagePeriod, List<MRV_FuelTypeVoyagePeriod>>(periodFuelType.Key.GetEntity(), tPeriodFuelType));
                }
            }

            return _entity.SaveComplex(tPeriodsForAdding, tPeriodsForDeleting, tPeriodFuelTypesForAdding, tPeriodFuelTypesForDeleting);
        }


        public void DeleteAndCreateRemoveCommandForCompany()
        {
            _entity.DeleteWithImitatorAndCreateRemoveCommandForCompany();
        }

        /// <summary>
        /// Reports no error text for any column.
        /// </summary>
        public override string this[string columnName]
        {
            get { return null; }
        }
    }
}
