using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.MRV
{
    /// <summary>
    /// Voyage of a ship, numbered per ship, made of voyage periods. The ship keeps its voyages and
    /// the company adds its descriptions; both exchange them in both directions.
    /// </summary>
    public class MRV_Voyage : ChangingEntity<mrv_Voyage>
    {
        #region Properties

        internal static string EntitySetName { get { return "mrv_Voyages"; } }
        internal static string EntityName { get { return "mrv_Voyage"; } }

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        public int Number
        {
            get { return _entity.Number; }
            set { _entity.Number = value; RaisePropertyChanged(() => Number); }
        }

        public bool IsClose
        {
            get { return _entity.IsClose; }
            set { _entity.IsClose = value; RaisePropertyChanged(() => IsClose); }
        }

        /// <summary>
        /// Port of destination while the voyage is open.
        /// </summary>
        public int? IdPortEnd
        {
            get { return _entity.IdPortEnd; }
            set { _entity.IdPortEnd = value; _PortEnd = null; RaisePropertyChanged(() => IdPortEnd); }
        }

        public string PortEndOther
        {
            get { return _entity.PortEndOther; }
            set { _entity.PortEndOther = value; RaisePropertyChanged(() => PortEndOther); }
        }

        public string Description_Ship
        {
            get { return _entity.Description_Ship; }
            set { _entity.Description_Ship = value; RaisePropertyChanged(() => Description_Ship); }
        }

        public string Description_Company
        {
            get { return _entity.Description_Company; }
            set { _entity.Description_Company = value; RaisePropertyChanged(() => Description_Company); }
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
        /// All periods of the voyage, by start; null unless GetByIdWithPeriods filled them.
        /// </summary>
        public List<MRV_VoyagePeriod> Periods { get; private set; }

        /// <summary>
        /// The first and the last period of the voyage, as the list loader found them.
        /// </summary>
        public MRV_VoyagePeriod PeriodStart { get; private set; }
        public MRV_VoyagePeriod PeriodEnd { get; private set; }

        /// <summary>
        /// At least one period is subject to the MRV monitoring; counted by the loaders.
        /// </summary>
        public bool HasMRVPeriod { get; private set; }

        /// <summary>
        /// The distance of all periods; null when none has one.
        /// </summary>
        public decimal? Distance { get; private set; }

        /// <summary>
        /// True while the voyage, one of its periods or their fuel holds changes received by the
        /// exchange that nobody has looked at yet (see SetWatchedValue).
        /// </summary>
        public bool HasChanges { get; set; }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.mrv_Voyage; }
        }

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

        public MRV_Voyage() : base(EntitySetName) { }
        public MRV_Voyage(int id) : base(EntitySetName, id) { }
        internal MRV_Voyage(mrv_Voyage entity) : base(EntitySetName, entity) { }
        internal MRV_Voyage(mrv_Voyage entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.mrv_Voyages.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<mrv_Voyage> GetNewChangingIC_EntityObject()
        {
            return new MRV_Voyage();
        }

        #endregion

        #region Add, save, delete

        /// <summary>
        /// Adds the voyage, then its periods, then the fuel of each period, in one transaction.
        /// </summary>
        public virtual void AddComplex(List<MRV_VoyagePeriod> periods, List<KeyValuePair<MRV_VoyagePeriod, List<MRV_FuelTypeVoyagePeriod>>> periodFuelTypes)
        {
            using (var transaction = dbEntity.CreateTransaction())
            {
                var listUsedContext = new List<UsedContext>();
                try
                {
                    AddInTransact(ref listUsedContext);
                    addPeriodsInTransact(periods, periodFuelTypes, ref listUsedContext);

                    transaction.Complete();
                    foreach (var item in listUsedContext)
                        item.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (var item in listUsedContext)
                        item.DisposeContextOnRequest();
                }
            }
        }

        /// <summary>
        /// Saves the voyage with the periods and fuel loaded with it that were changed, deletes the
        /// periods and fuel for deleting (with remove commands for the other side) and adds the new
        /// ones, in one transaction. True when anything was changed.
        /// </summary>
        public virtual bool SaveComplex(List<MRV_VoyagePeriod> periodsForAdding, List<MRV_VoyagePeriod> periodsForDeleting,
                                        List<KeyValuePair<MRV_VoyagePeriod, List<MRV_FuelTypeVoyagePeriod>>> periodFuelTypesForAdding,
                                        List<MRV_FuelTypeVoyagePeriod> periodFuelTypesForDeleting)
        {
            UpdateChangeInfo();

            var deletedPeriods = periodsForDeleting != null ? periodsForDeleting.Select(p => p.Id).ToList() : new List<int>();
            var deletedFuel = periodFuelTypesForDeleting != null ? periodFuelTypesForDeleting.Select(f => f.Id).ToList() : new List<int>();
            var changedPeriods = Periods == null ? new List<MRV_VoyagePeriod>() :
                Periods.Where(p => !deletedPeriods.Contains(p.Id) && p.WasPropertiesValuesChanged).ToList();
            var changedFuel = Periods == null ? new List<MRV_FuelTypeVoyagePeriod>() :
                Periods.Where(p => !deletedPeriods.Contains(p.Id) && p.FuelTypes != null)
                       .SelectMany(p => p.FuelTypes)
                       .Where(f => !deletedFuel.Contains(f.Id) && f.WasPropertiesValuesChanged).ToList();

            bool ret = false;
            using (var transaction = dbEntity.CreateTransaction())
            {
                var listUsedContext = new List<UsedContext>();
                try
                {
                    if (periodFuelTypesForDeleting != null)
                        foreach (var fuel in periodFuelTypesForDeleting)
                        {
                            RemoveCommandManager.AddRemovingCommandIfRequiredInTransact<MRV_FuelTypeVoyagePeriod>(fuel, false, IdShip, ref listUsedContext);
                            fuel.DeleteWithImitatorInTransact(ref listUsedContext);
                        }
                    if (periodsForDeleting != null)
                        foreach (var period in periodsForDeleting)
                        {
                            RemoveCommandManager.AddRemovingCommandIfRequiredInTransact<MRV_VoyagePeriod>(period, false, IdShip, ref listUsedContext);
                            period.DeleteWithImitatorInTransact(ref listUsedContext);
                        }

                    ret |= SaveInTransact(ref listUsedContext);
                    foreach (var period in changedPeriods)
                    {
                        period.UpdateChangeInfo();
                        ret |= period.SaveInTransact(ref listUsedContext);
                    }
                    foreach (var fuel in changedFuel)
                    {
                        fuel.UpdateChangeInfo();
                        ret |= fuel.SaveInTransact(ref listUsedContext);
                    }

                    ret |= addPeriodsInTransact(periodsForAdding, periodFuelTypesForAdding, ref listUsedContext);
                    ret |= deletedPeriods.Count > 0 || deletedFuel.Count > 0;

                    transaction.Complete();
                    foreach (var item in listUsedContext)
                        item.Context.AcceptAllChanges();
                }
                finally
                {
                    foreach (var item in listUsedContext)
                        item.DisposeContextOnRequest();
                }
            }
            return ret;
        }

        /// <summary>
        /// Adds the new periods of this voyage, then the new fuel of each period of the pairs (new
        /// or already stored). True when anything was added.
        /// </summary>
        private bool addPeriodsInTransact(List<MRV_VoyagePeriod> periods, List<KeyValuePair<MRV_VoyagePeriod, List<MRV_FuelTypeVoyagePeriod>>> periodFuelTypes, ref List<UsedContext> listUsedContext)
        {
            bool added = false;
            if (periods != null)
                foreach (var period in periods)
                {
                    period.IdVoyage = Id;
                    period.AddInTransact(ref listUsedContext);
                    added = true;
                }
            if (periodFuelTypes != null)
                foreach (var pair in periodFuelTypes)
                    foreach (var fuel in pair.Value)
                    {
                        // The period was added above when it is new, so its Id is known here.
                        fuel.IdVoyagePeriod = pair.Key.Id;
                        fuel.AddInTransact(ref listUsedContext);
                        added = true;
                    }
            return added;
        }

        /// <summary>
        /// The periods of the voyage (with their fuel) go before the voyage itself.
        /// </summary>
        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            using (var context = CreateCurrentContext())
            {
                foreach (var period in MRV_VoyagePeriod.GetWithFuelTypes(context, q => q.Where(p => p.IdVoyage == Id), false))
                    period.DeleteWithImitatorInTransact(ref listUsedContext);
            }
            base.DeleteInTransact(ref listUsedContext);
        }

        /// <summary>
        /// Deletes the voyage with its periods through an imitator and, when the company already
        /// has it, leaves a remove command for the company, in one transaction.
        /// </summary>
        public void DeleteWithImitatorAndCreateRemoveCommandForCompany()
        {
            ExecuteInTransaction(list =>
            {
                RemoveCommandManager.AddRemovingCommandIfRequiredInTransact(this, false, null, ref list);
                DeleteWithImitatorInTransact(ref list);
            });
        }

        #endregion

        #region Get Methods

        /// <summary>
        /// The voyages of the ship that run within dateFrom..dateTo: their first period starts by
        /// dateTo and, once closed, a period of theirs ends from dateFrom on or is still open. A voyage with no
        /// period yet is listed too. Each comes with its first and last period, distance, MRV flag
        /// and the unseen-changes flag.
        /// </summary>
        public static List<MRV_Voyage> GetAllForShipByPeriod(int? idShip, DateTime dateFrom, DateTime dateTo)
        {
            var result = new List<MRV_Voyage>();
            using (var context = CreateCurrentContext())
            {
                var rows = context.mrv_Voyages
                    .Where(v => v.IdShip == idShip)
                    .Select(v => new
                    {
                        entity = v,
                        firstStart = v.mrv_VoyagePeriods.Min(p => (DateTime?)p.DateTimeStart),
                        hasOpenPeriod = v.mrv_VoyagePeriods.Any(p => p.DateTimeEnd == null),
                        lastEnd = v.mrv_VoyagePeriods.Max(p => p.DateTimeEnd)
                    })
                    .Where(r => r.firstStart == null
                        || (r.firstStart <= dateTo && (!r.entity.IsClose || r.hasOpenPeriod || r.lastEnd >= dateFrom)))
                    .Select(r => r.entity)
                    .Select(v => new
                    {
                        entity = v,
                        changeInfo = v.C_ChangeInfo,
                        portEnd = v.mrv_PortEnd,
                        periodStart = v.mrv_VoyagePeriods.OrderBy(p => p.DateTimeStart).FirstOrDefault(),
                        periodEnd = v.mrv_VoyagePeriods.OrderByDescending(p => p.DateTimeStart).FirstOrDefault(),
                        hasMRVPeriod = v.mrv_VoyagePeriods.Any(p => p.IsMRV),
                        distance = v.mrv_VoyagePeriods.Sum(p => p.Distance),
                        hasChanges = v.C_ChangeInfo.IsOldCopyNonEmpty
                            || v.mrv_VoyagePeriods.Any(p => p.C_ChangeInfo.IsOldCopyNonEmpty)
                            || v.mrv_VoyagePeriods.Any(p => p.mrv_FuelType_VoyagePeriods.Any(f => f.C_ChangeInfo.IsOldCopyNonEmpty))
                    })
                    .Select(r => new
                    {
                        r.entity, r.changeInfo, r.portEnd, r.periodStart, r.periodEnd, r.hasMRVPeriod, r.distance, r.hasChanges,
                        portStartOfStart = r.periodStart.mrv_PortStart,
                        portStartOfEnd = r.periodEnd.mrv_PortStart,
                        portEndOfEnd = r.periodEnd.mrv_PortEnd
                    });

                foreach (var row in rows)
                {
                    var voyage = new MRV_Voyage(row.entity);
                    voyage.PeriodStart = row.periodStart != null ? new MRV_VoyagePeriod(row.periodStart) : null;
                    voyage.PeriodEnd = row.periodEnd != null ? new MRV_VoyagePeriod(row.periodEnd) : null;
                    voyage.HasMRVPeriod = row.hasMRVPeriod;
                    voyage.Distance = row.distance;
                    voyage.HasChanges = row.hasChanges;
                    result.Add(voyage);
                }
            }
            return result;
        }

        /// <summary>
        /// The voyage with all its periods and their fuel. For editing (useForEdit) they share one
        /// context that stays open for the save.
        /// </summary>
        public static MRV_Voyage GetByIdWithPeriods(int id, bool useForEdit)
        {
            MainContext context = CreateCurrentContext();
            try
            {
                var row = context.mrv_Voyages.Where(v => v.Id == id)
                    .Select(v => new { entity = v, changeInfo = v.C_ChangeInfo, portEnd = v.mrv_PortEnd })
                    .Single();
                var voyage = useForEdit ? new MRV_Voyage(row.entity, context) : new MRV_Voyage(row.entity);

                voyage.Periods = MRV_VoyagePeriod.GetWithFuelTypes(context, q => q.Where(p => p.IdVoyage == id), useForEdit);
                voyage.PeriodStart = voyage.Periods.FirstOrDefault();
                voyage.PeriodEnd = voyage.Periods.LastOrDefault();
                voyage.HasMRVPeriod = voyage.Periods.Any(p => p.IsMRV);
                voyage.Distance = voyage.Periods.Sum(p => p.Distance);
                return voyage;
            }
            finally
            {
                if (!useForEdit)
                    context.Dispose();
            }
        }

        /// <summary>
        /// The greatest voyage number of the ship; null when it has no voyage.
        /// </summary>
        public static int? GetMaxNumber(int? idShip)
        {
            using (var context = CreateCurrentContext())
            {
                return context.mrv_Voyages.Where(v => v.IdShip == idShip).Max(v => (int?)v.Number);
            }
        }

        /// <summary>
        /// True when another voyage of the ship (not idVoyage) has this number.
        /// </summary>
        public static bool IsExistVoyageWithSameNumber(int number, int idVoyage, int? idShip)
        {
            using (var context = CreateCurrentContext())
            {
                return context.mrv_Voyages.Any(v => v.IdShip == idShip && v.Number == number && v.Id != idVoyage);
            }
        }

        #endregion

        /// <summary>
        /// true marks the voyage as not looked at; false marks it, its periods and their fuel as
        /// looked at.
        /// </summary>
        public static void SetWatchedValue(MRV_Voyage voyage, bool value)
        {
            using (var context = CreateCurrentContext())
            {
                int id = voyage.Id;
                var idsChangeInfo = new List<int> { voyage.IdChangeInfo };
                if (!value)
                {
                    idsChangeInfo.AddRange(context.mrv_VoyagePeriods.Where(p => p.IdVoyage == id).Select(p => p.IdChangeInfo));
                    idsChangeInfo.AddRange(context.mrv_FuelType_VoyagePeriods.Where(f => f.mrv_VoyagePeriod.IdVoyage == id).Select(f => f.IdChangeInfo));
                }
                foreach (var changeInfo in context.C_ChangeInfos.Where(c => idsChangeInfo.Contains(c.Id)))
                    changeInfo.IsOldCopyNonEmpty = value;
                context.SaveChanges();
            }
        }
    }
}
