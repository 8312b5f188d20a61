/*
 * Holds the per-fuel-type figures of one voyage period: the remaining quantity at its start and
 * end and a stored consumption value. Setting the ids or the fuel type or period objects raises a
 * change notification, while the quantity setters only write to the row. FuelType and Period wrap
 * their navigation rows lazily. GetFuelTypesForPeriod lists every row for a period, and
 * CountFuelConsumptionByPeriod asks the database for this row's consumption through a context
 * function with an output parameter.
 */
using System;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.MRV
{
    public class MRV_FuelTypeVoyagePeriod : ChangingEntity<mrv_FuelType_VoyagePeriod>
    {
        internal static string EntitySetName
        {
            get { return "mrv_FuelType_VoyagePeriods"; }
        }

        internal static string EntityName
        {
            get { return "mrv_FuelType_VoyagePeriod"; }
        }

        /// <summary>
        /// Writes the row field, then notifies listeners through the base class's
        /// RaisePropertyChanged.
        /// </summary>
        public int IdFuelType
        {
            get { return _entity.IdFuelType; }
            set
            {
                _entity.IdFuelType = value;
                RaisePropertyChanged(() => this.IdFuelType);
            }
        }

        public int IdVoyagePeriod
        {
            get { return _entity.IdVoyagePeriod; }
            set
            {
                _entity.IdVoyagePeriod = value;
                RaisePropertyChanged(() => this.IdVoyagePeriod);
            }
        }

        /// <summary>
        /// Reads and writes the column named notused_Consumption; no change notification is raised.
        /// </summary>
        public decimal? Consumption
        {
            get { return _entity.notused_Consumption; }
            set { _entity.notused_Consumption = value; }
        }

        public decimal RemainQuantityStart
        {
            get { return _entity.RemainQuantityStart; }
            set { _entity.RemainQuantityStart = value; }
        }
        public decimal? RemainQuantityEnd
        {
            get { return _entity.RemainQuantityEnd; }
            set { _entity.RemainQuantityEnd = value; }
        }

        /// <summary>
        /// Cached wrapper built from the navigation row on first read; the setter replaces the
        /// cache but leaves the row's foreign key alone.
        /// </summary>
        private MRV_FuelType _FuelType;
        public MRV_FuelType FuelType
        {
            get
            {
                if (_FuelType == null && _entity.mrv_FuelType != null)
                    _FuelType = new MRV_FuelType(_entity.mrv_FuelType);
                return _FuelType;
            }
            set
            {
                _FuelType = value;
                RaisePropertyChanged(() => this.FuelType);
            }
        }

        private MRV_VoyagePeriod _Period;
        public MRV_VoyagePeriod Period
        {
            get
            {
                if (_Period == null && _entity.mrv_VoyagePeriod != null)
                    _Period = new MRV_VoyagePeriod(_entity.mrv_VoyagePeriod);
                return _Period;
            }
            set
            {
                _Period = value;
                RaisePropertyChanged(() => this.Period);
            }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.mrv_FuelTypeVoyagePeriod; }
        }

        /// <summary>
        /// New object on each read: ship-managed, one-way export and import.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship,
                    ChangingEntitySpecificity.ExportImportType.OneWay, true);
            }
        }

        public MRV_FuelTypeVoyagePeriod() : base(EntitySetName) { }
        public MRV_FuelTypeVoyagePeriod(int id) : base(EntitySetName, id)  { }
        internal MRV_FuelTypeVoyagePeriod(mrv_FuelType_VoyagePeriod entity) : base(EntitySetName, entity) { }
        internal MRV_FuelTypeVoyagePeriod(mrv_FuelType_VoyagePeriod entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void loadEntityById(int id)
        {
            // Include eager-loads the related change-info record; Single throws if no row, or more
            // than one row, has this id.
            _entity = _context.mrv_FuelType_VoyagePeriods.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }
        
        internal override ChangingEntity<mrv_FuelType_VoyagePeriod> GetNewChangingIC_EntityObject()
        {
            return new MRV_FuelTypeVoyagePeriod();
        }

        public static System.Collections.Generic.List<MRV_FuelTypeVoyagePeriod> GetFuelTypesForPeriod(int idPeriod)
        {
            System.Collections.Generic.List<MRV_FuelTypeVoyagePeriod> listRes = new System.Collections.Generic.List<MRV_FuelTypeVoyagePeriod>();

            System.Collections.Generic.List<mrv_FuelType_VoyagePeriod> listFuelTypeByPeriod;

            using (MainContext cnt = MainContext.CreateCurrentContext())
            {
                // Only rows of the given period; a period with no fuel types gives an empty list.
                listFuelTypeByPeriod = cnt.mrv_FuelType_VoyagePeriods.Where(f => f.IdVoyagePeriod == idPeriod).ToList();

                foreach (mrv_FuelType_VoyagePeriod selectedPeriod in listFuelTypeByPeriod)
                    listRes.Add(new MRV_FuelTypeVoyagePeriod(selectedPeriod));
            }

            return listRes;
        }

        /// <summary>
        /// Opens its own context, so it works even when this object holds none; the result comes
        /// from the database, not from Consumption.
        /// </summary>
        public decimal? CountFuelConsumptionByPeriod()
        {
            using (MainContext cnt = MainContext.CreateCurrentContext())
            {
                // Output parameter named consumption and typed decimal, which the context function
                // fills in.
                System.Data.Objects.ObjectParameter paramResult = new System.Data.Objects.ObjectParameter("consumption", typeof(decimal));

                cnt.CountFuelConsumptionByVoyagePeriod(this.Id, paramResult);

                // The database may return DBNull when it has nothing to sum, which becomes null
                // instead of a failed cast.
                return (paramResult.Value != System.DBNull.Value) ? (decimal?)paramResult.Value : null;
            }
        }
    }
}
