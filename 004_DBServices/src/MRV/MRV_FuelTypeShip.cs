/*
 * Links a fuel type to a ship as a changing entity carrying change info. The company manages these
 * links and sends them one way. FuelType is built lazily from the row's fuel-type reference and
 * cached in _FuelType, and setting IdFuelType drops that cache. createContextAndEntity opens a
 * context of its own and loads the row together with its change-info record.
 */
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.MRV
{
    /// <summary>
    /// Fuel type assigned to a ship; the company assigns them and sends them to the ship.
    /// </summary>
    public class MRV_FuelTypeShip : ChangingEntity<mrv_FuelType_Ship>
    {
        internal static string EntitySetName { get { return "mrv_FuelType_Ships"; } }
        internal static string EntityName { get { return "mrv_FuelType_Ship"; } }

        public int IdFuelType
        {
            get { return _entity.IdFuelType; }
            // Drops the cached wrapper so the next FuelType read builds it again from the row's
            // reference.
            set { _entity.IdFuelType = value; _FuelType = null; RaisePropertyChanged(() => IdFuelType); }
        }

        public int IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        /// <summary>
        /// Cache for FuelType, cleared by the IdFuelType setter.
        /// </summary>
        private MRV_FuelType _FuelType;
        public MRV_FuelType FuelType
        {
            get
            {
                // Never loads the reference itself: if it is not loaded yet, the getter returns
                // null and does not cache anything.
                if (_FuelType == null && _entity.mrv_FuelTypeReference.IsLoaded && _entity.mrv_FuelType != null)
                    _FuelType = new MRV_FuelType(_entity.mrv_FuelType);
                return _FuelType;
            }
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.mrv_FuelTypeShip; }
        }

        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                // Same manager and direction as the fuel-type directory, but with true where
                // MRV_FuelType passes false.
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company,
                                                     ChangingEntitySpecificity.ExportImportType.OneWay, true);
            }
        }

        public MRV_FuelTypeShip() : base(EntitySetName) { }
        public MRV_FuelTypeShip(int id) : base(EntitySetName, id) { }
        internal MRV_FuelTypeShip(mrv_FuelType_Ship entity) : base(EntitySetName, entity) { }
        internal MRV_FuelTypeShip(mrv_FuelType_Ship entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no row has this id; the Include brings the change-info record in
            // the same query.
            _entity = _context.mrv_FuelType_Ships.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        internal override ChangingEntity<mrv_FuelType_Ship> GetNewChangingIC_EntityObject()
        {
            // Blank instance built with the public parameterless constructor.
            return new MRV_FuelTypeShip();
        }
    }
}
