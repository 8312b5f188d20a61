/*
 * Reads, checks and deletes the storage places of a store, each wrapping a pms_StoreLocation row
 * together with its change-info record. A ship's id selects that ship's places and null selects
 * the company's, in both cases ordered by name. HasStoreItems tells whether any store item still
 * points at the place. Deletion runs inside ExecuteInTransaction through an imitator of the place
 * rather than through the loaded object itself.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Место хранения склада: склада судна (IdShip) или склада компании (IdShip = null).
    /// </summary>
    public class PMS_StoreLocation : PMS_ChangingEntity<pms_StoreLocation>, PMS_IIsOwnedByShip
    {
        internal static string EntitySetName { get { return "pms_StoreLocations"; } }
        internal static string EntityName { get { return "pms_StoreLocation"; } }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.StoreLocation; } }

        /// <summary>
        /// Места склада судна ведет судно и передает компании.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship, ChangingEntitySpecificity.ExportImportType.OneWay, true); }
        }

        public PMS_StoreLocation() : base(EntitySetName) { }
        public PMS_StoreLocation(int id) : base(EntitySetName, id) { }
        internal PMS_StoreLocation(pms_StoreLocation entity) : base(EntitySetName, entity) { }
        internal PMS_StoreLocation(pms_StoreLocation entity, MainContext context) : base(EntitySetName, entity, context) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Include loads the change-info record with the row; Single throws when no place has
            // this id.
            _entity = _context.pms_StoreLocations.Include(ChangeInfoRecord.EntityName).Single(item => item.Id == id);
        }

        public override T SelfConstructor<T>()
        {
            return new PMS_StoreLocation() as T;
        }

        static List<PMS_StoreLocation> GetAll(int? idShip)
        {
            using (MainContext context = CreateCurrentContext())
            {
                IQueryable<pms_StoreLocation> query = context.pms_StoreLocations.Include(ChangeInfoRecord.EntityName);
                // A null idShip becomes an explicit IdShip == null test, so GetAll(null) returns
                // only company places, never all of them.
                query = idShip.HasValue ? query.Where(item => item.IdShip == idShip.Value) : query.Where(item => item.IdShip == null);
                // ToList runs the query in the database first; the wrappers are then built in
                // memory from the fetched rows.
                return query.OrderBy(item => item.Name).ToList().Select(item => new PMS_StoreLocation(item)).ToList();
            }
        }

        /// <summary>
        /// Passing null here gives the company places, the same result as GetAllForCompanyStore.
        /// </summary>
        public static List<PMS_StoreLocation> GetAllForShipStore(int? idShip)
        {
            return GetAll(idShip);
        }

        public static List<PMS_StoreLocation> GetAllForCompanyStore()
        {
            return GetAll(null);
        }

        public bool HasStoreItems()
        {
            using (MainContext context = CreateCurrentContext())
            {
                // Id is copied into a local so the query captures a plain int value.
                int id = Id;
                return context.pms_StoreItems.Any(item => item.IdStoreLocation == id);
            }
        }

        /// <summary>
        /// Deletes the location through an imitator and, when the company has it, adds its remove
        /// command.
        /// </summary>
        public void DeleteAndCreateRemoveCommandForCompany()
        {
            PMS_StoreLocation imitator = CreateSelfImitator() as PMS_StoreLocation;
            // The ship id is set on the imitator before it is attached to its new context and
            // deleted.
            imitator.IdShip = IdShip;
            imitator.AttachEntityToNewContext();
            ExecuteInTransaction(list => imitator.DeleteAndCreateRemoveCommandInTransact(ref list));
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
