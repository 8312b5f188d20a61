using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.MRV
{
    /// <summary>
    /// Fuel type of the MRV directory with its CO2 emission factor. The company keeps the
    /// directory and sends it one way to the ships.
    /// </summary>
    public class MRV_FuelType : ChangingEntity<mrv_FuelType>
    {
        #region Properties

        internal static string EntitySetName { get { return "mrv_FuelTypes"; } }
        internal static string EntityName { get { return "mrv_FuelType"; } }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public string ShortName
        {
            get { return _entity.ShortName; }
            set { _entity.ShortName = value; RaisePropertyChanged(() => ShortName); }
        }

        /// <summary>
        /// Tonnes of CO2 emitted per tonne of this fuel burnt.
        /// </summary>
        public decimal EmissionFactor
        {
            get { return _entity.EmissionFactor; }
            set { _entity.EmissionFactor = value; RaisePropertyChanged(() => EmissionFactor); }
        }

        public bool IsActive
        {
            get { return _entity.IsActive; }
            set { _entity.IsActive = value; RaisePropertyChanged(() => IsActive); }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.mrv_FuelType; }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company,
                                                     ChangingEntitySpecificity.ExportImportType.OneWay, false);
            }
        }

        #endregion

        #region Constructors

        public MRV_FuelType() : base(EntitySetName) { }
        public MRV_FuelType(int id) : base(EntitySetName, id) { }
        internal MRV_FuelType(mrv_FuelType entity) : base(EntitySetName, entity) { }
        internal MRV_FuelType(mrv_FuelType entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.mrv_FuelTypes.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<mrv_FuelType> GetNewChangingIC_EntityObject()
        {
            return new MRV_FuelType();
        }

        #endregion

        /// <summary>
        /// Makes the fuel type inactive through an imitator in a new context, so this instance
        /// stays as it was; the result is what the save reports.
        /// </summary>
        public bool MakeUnActive()
        {
            var imitator = CreateSelfImitator() as MRV_FuelType;
            imitator.AttachEntityToNewContext(null);

            imitator.IsActive = false;
            return imitator.SaveComplex();
        }

        #region Get Methods

        public static List<MRV_FuelType> GetActiveFuelTypeList()
        {
            return getList(q => q.Where(i => i.IsActive));
        }

        public static List<MRV_FuelType> GetAllFuelTypeList()
        {
            return getList(q => q);
        }

        /// <summary>
        /// The fuel types assigned to the ship, active or not.
        /// </summary>
        public static List<MRV_FuelType> GetAllAssignedToShipFuelTypeList(int? idShip)
        {
            return getList(q => q.Where(i => i.mrv_FuelType_Ships.Any(s => s.IdShip == idShip)));
        }

        private static List<MRV_FuelType> getList(System.Func<IQueryable<mrv_FuelType>, IQueryable<mrv_FuelType>> filter)
        {
            var result = new List<MRV_FuelType>();
            using (var context = CreateCurrentContext())
            {
                foreach (var item in filter(context.mrv_FuelTypes).OrderBy(i => i.ShortName))
                    result.Add(new MRV_FuelType(item));
            }
            return result;
        }

        #endregion

        public override string ToString()
        {
            return ShortName;
        }
    }
}
