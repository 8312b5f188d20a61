/*
 * Wraps one mrv_VoyagePeriod row as a changing entity: each property reads and writes the row
 * directly and raises a change notice when set. Port objects are built from the row's port
 * references and cached until the matching port id changes. GetWithFuelTypes is the shared loader
 * behind both public getters. Each getter opens a context and supplies a filter, and the loader
 * fetches each period with its change record, ports and fuel rows, then wraps them in start order.
 * Deleting a period removes its fuel rows first, then the period itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.MRV
{
    /// <summary>
    /// Period of a voyage: at sea between two ports, or in port. A port is either one of the
    /// directory or typed by hand (...Other, with its own EC flag). The ship and the company both
    /// change periods and exchange them in both directions.
    /// </summary>
    public class MRV_VoyagePeriod : ChangingEntity<mrv_VoyagePeriod>
    {
        #region Properties

        /// <summary>
        /// Passed to every base constructor as the entity set the rows belong to.
        /// </summary>
        internal static string EntitySetName { get { return "mrv_VoyagePeriods"; } }
        internal static string EntityName { get { return "mrv_VoyagePeriod"; } }

        public int IdVoyage
        {
            get { return _entity.IdVoyage; }
            set { _entity.IdVoyage = value; RaisePropertyChanged(() => IdVoyage); }
        }

        public MRV_PeriodType PeriodType
        {
            // The stored int is cast to the enum without a range check, so a value with no
            // matching member comes back as that bare number.
            get { return (MRV_PeriodType)_entity.PeriodType; }
            set { _entity.PeriodType = (int)value; RaisePropertyChanged(() => PeriodType); }
        }

        /// <summary>
        /// The period is subject to the MRV monitoring.
        /// </summary>
        public bool IsMRV
        {
            get { return _entity.IsMRV; }
            set { _entity.IsMRV = value; RaisePropertyChanged(() => IsMRV); }
        }

        public int? IdPortStart
        {
            get { return _entity.IdPortStart; }
            // Clearing the cached port makes the next PortStart read rebuild it from the row, so
            // it can't keep returning the port of the old id.
            set { _entity.IdPortStart = value; _PortStart = null; RaisePropertyChanged(() => IdPortStart); }
        }

        public string PortStartOther
        {
            get { return _entity.PortStartOther; }
            set { _entity.PortStartOther = value; RaisePropertyChanged(() => PortStartOther); }
        }

        public bool? IsPortStartOtherEC
        {
            get { return _entity.IsPortStartOtherEC; }
            set { _entity.IsPortStartOtherEC = value; RaisePropertyChanged(() => IsPortStartOtherEC); }
        }

        public int? IdPortEnd
        {
            get { return _entity.IdPortEnd; }
            // Clears the cached end port, for the same reason as IdPortStart.
            set { _entity.IdPortEnd = value; _PortEnd = null; RaisePropertyChanged(() => IdPortEnd); }
        }

        public string PortEndOther
        {
            get { return _entity.PortEndOther; }
            set { _entity.PortEndOther = value; RaisePropertyChanged(() => PortEndOther); }
        }

        public bool? IsPortEndOtherEC
        {
            get { return _entity.IsPortEndOtherEC; }
            set { _entity.IsPortEndOtherEC = value; RaisePropertyChanged(() => IsPortEndOtherEC); }
        }

        public DateTime DateTimeStart
        {
            get { return _entity.DateTimeStart; }
            set { _entity.DateTimeStart = value; RaisePropertyChanged(() => DateTimeStart); }
        }

        public DateTime? DateTimeEnd
        {
            get { return _entity.DateTimeEnd; }
            set { _entity.DateTimeEnd = value; RaisePropertyChanged(() => DateTimeEnd); }
        }

        public string Description_Company
        {
            get { return _entity.Description_Company; }
            set { _entity.Description_Company = value; RaisePropertyChanged(() => Description_Company); }
        }

        public string Description_Ship
        {
            get { return _entity.Description_Ship; }
            set { _entity.Description_Ship = value; RaisePropertyChanged(() => Description_Ship); }
        }

        public decimal? Distance
        {
            get { return _entity.Distance; }
            set { _entity.Distance = value; RaisePropertyChanged(() => Distance); }
        }

        public decimal? AmountOfCargo
        {
            get { return _entity.AmountOfCargo; }
            set { _entity.AmountOfCargo = value; RaisePropertyChanged(() => AmountOfCargo); }
        }

        public int? DurationInHours
        {
            get { return _entity.DurationInHours; }
            set { _entity.DurationInHours = value; RaisePropertyChanged(() => DurationInHours); }
        }

        public decimal? CargoVolume
        {
            get { return _entity.CargoVolume; }
            set { _entity.CargoVolume = value; RaisePropertyChanged(() => CargoVolume); }
        }

        public decimal? DynamicFuel
        {
            get { return _entity.DynamicFuel; }
            set { _entity.DynamicFuel = value; RaisePropertyChanged(() => DynamicFuel); }
        }

        public decimal? HeatFuel
        {
            get { return _entity.HeatFuel; }
            set { _entity.HeatFuel = value; RaisePropertyChanged(() => HeatFuel); }
        }

        private MRV_Port _PortStart;
        public MRV_Port PortStart
        {
            get
            {
                // Built only when the row's reference is already loaded; the getter never loads
                // it. Otherwise it returns null, and because nothing is cached, the next read
                // tries again.
                if (_PortStart == null && IdPortStart != null && _entity.mrv_PortStartReference.IsLoaded && _entity.mrv_PortStart != null)
                    _PortStart = new MRV_Port(_entity.mrv_PortStart);
                return _PortStart;
            }
        }

        private MRV_Port _PortEnd;
        public MRV_Port PortEnd
        {
            get
            {
                if (_PortEnd == null && IdPortEnd != null && _entity.mrv_PortEndReference.IsLoaded && _entity.mrv_PortEnd != null)
                    _PortEnd = new MRV_Port(_entity.mrv_PortEnd);
                return _PortEnd;
            }
        }

        /// <summary>
        /// The fuel used in the period; null unless the loader filled it.
        /// </summary>
        public List<MRV_FuelTypeVoyagePeriod> FuelTypes { get; internal set; }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.mrv_VoyagePeriod; }
        }

        /// <summary>
        /// A new specificity object is built on each read.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both,
                                                     ChangingEntitySpecificity.ExportImportType.TwoWay, true);
            }
        }

        #endregion

        #region Constructors

        public MRV_VoyagePeriod() : base(EntitySetName) { }
        public MRV_VoyagePeriod(int id) : base(EntitySetName, id) { }
        internal MRV_VoyagePeriod(mrv_VoyagePeriod entity) : base(EntitySetName, entity) { }
        /// <summary>
        /// GetWithFuelTypes uses this overload when useForEdit is set, so the wrapper works in the
        /// caller's context instead of one of its own.
        /// </summary>
        internal MRV_VoyagePeriod(mrv_VoyagePeriod entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Include brings the change record along with the row. Single throws when no row has
            // this id.
            _entity = _context.mrv_VoyagePeriods.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<mrv_VoyagePeriod> GetNewChangingIC_EntityObject()
        {
            return new MRV_VoyagePeriod();
        }

        #endregion

        /// <summary>
        /// The fuel of the period goes before the period itself.
        /// </summary>
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            // Fuel rows are fetched by this period's Id and deleted one by one. Each call gets the
            // same listUsedContext by reference, so every delete can add to it before the base
            // delete runs.
            foreach (var fuelType in MRV_FuelTypeVoyagePeriod.GetFuelTypesForPeriod(Id))
                fuelType.DeleteWithImitatorInTransact(ref listUsedContext);

            base.DeleteInTransact(ref listUsedContext);
        }

        #region Get Methods

        /// <summary>
        /// Loads the periods of the query with their ports, their fuel and its fuel types, into
        /// context (shared with the caller when useForEdit, else closed here).
        /// </summary>
        internal static List<MRV_VoyagePeriod> GetWithFuelTypes(MainContext context, Func<IQueryable<mrv_VoyagePeriod>, IQueryable<mrv_VoyagePeriod>> filter, bool useForEdit)
        {
            // One query returns each period together with its change record, both ports, and its
            // fuel rows with their change records and fuel types. These related rows are therefore
            // already loaded when the wrappers are built.
            var rows = filter(context.mrv_VoyagePeriods)
                .Select(p => new
                {
                    entity = p,
                    changeInfo = p.C_ChangeInfo,
                    portStart = p.mrv_PortStart,
                    portEnd = p.mrv_PortEnd,
                    fuelTypes = p.mrv_FuelType_VoyagePeriods.Select(f => new { fuel = f, changeInfo = f.C_ChangeInfo, fuelType = f.mrv_FuelType })
                })
                .ToList();

            var result = new List<MRV_VoyagePeriod>();
            // The sort runs in memory after ToList, and it is stable. For example, rows starting
            // on 10 Mar, 2 Mar and 10 Mar come out as 2 Mar followed by the two 10 Mar rows, in
            // their query order.
            foreach (var row in rows.OrderBy(r => r.entity.DateTimeStart))
            {
                // With useForEdit, each period and each fuel wrapper shares the caller's context,
                // so edits can be saved through it. Without it, the wrappers are built without a
                // context.
                var period = useForEdit ? new MRV_VoyagePeriod(row.entity, context) : new MRV_VoyagePeriod(row.entity);
                // A period with no fuel rows gets an empty list, not null.
                period.FuelTypes = row.fuelTypes
                    .Select(f => useForEdit ? new MRV_FuelTypeVoyagePeriod(f.fuel, context) : new MRV_FuelTypeVoyagePeriod(f.fuel))
                    .ToList();
                result.Add(period);
            }
            return result;
        }

        /// <summary>
        /// The MRV periods that overlap dateFrom..dateTo, of one ship or of every ship (idShip
        /// null), with their ports and fuel.
        /// </summary>
        public static List<MRV_VoyagePeriod> GetMRVPeriods(DateTime dateFrom, DateTime dateTo, int? idShip)
        {
            using (var context = CreateCurrentContext())
            {
                // Both bounds are inclusive, and a period with no end counts as still open. For
                // dateFrom 1 Jan and dateTo 31 Jan: 20 Dec–3 Jan is kept, one starting 31 Jan is
                // kept, one ending 31 Dec is dropped, and an open one starting 5 Dec is kept. The
                // list is fully built before the context is disposed.
                return GetWithFuelTypes(context, q => q
                    .Where(p => p.IsMRV)
                    .Where(p => idShip == null || p.mrv_Voyage.IdShip == idShip)
                    .Where(p => p.DateTimeStart <= dateTo && (p.DateTimeEnd == null || p.DateTimeEnd >= dateFrom)), false);
            }
        }

        /// <summary>
        /// The MRV periods of a voyage, with their ports and fuel.
        /// </summary>
        public static List<MRV_VoyagePeriod> GetMRVPeriodsForVoyage(int idVoyage)
        {
            using (var context = CreateCurrentContext())
            {
                // No date filter is applied; the result is ordered by DateTimeStart.
                return GetWithFuelTypes(context, q => q.Where(p => p.IsMRV && p.IdVoyage == idVoyage), false);
            }
        }

        #endregion
    }
}
