/*
 * Holds one reserve row: a quantity of a store item held back for a ship or, with IdShip null, for
 * the company, with its reason kept in the Reason column. The static readers query a short-lived
 * context and hand the caller's own store item and ship objects to each wrapper instead of loading
 * them. DoReserve leaves the counting to the DoStoreReserve database procedure and gets the
 * reserve id, the outcome and the current quantities back through the ObjectParameter arguments.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Резерв детали склада для судна (или для компании, без судна) с указанием причины.
    /// </summary>
    public class PMS_StoreReserve : PMS_IStoreReserve
    {
        internal static string EntitySetName { get { return "pms_StoreReserves"; } }
        internal static string EntityName { get { return "pms_StoreReserve"; } }

        /// <summary>
        /// The entity lives in the base's _entityObj; this property only casts it to
        /// pms_StoreReserve.
        /// </summary>
        private pms_StoreReserve _entity { get { return (pms_StoreReserve)_entityObj; } set { _entityObj = value; } }

        private PMS_StoreItem _StoreItem;
        private Ship _Ship;

        public override int Id { get { return _entity.Id; } set { _entity.Id = value; } }
        public override int IdStoreItem { get { return _entity.IdStoreItem; } set { _entity.IdStoreItem = value; RaisePropertyChanged(() => IdStoreItem); } }
        public override int? IdShip { get { return _entity.IdShip; } set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); } }
        public override decimal Number { get { return _entity.Number; } set { _entity.Number = value; RaisePropertyChanged(() => Number); } }

        /// <summary>Причина резерва</summary>
        public override string Description { get { return _entity.Reason; } set { _entity.Reason = value; RaisePropertyChanged(() => Description); } }

        public override PMS_StoreItem StoreItem
        {
            get
            {
                // The wrapper is built once, and only when the store item reference was loaded
                // with the row, as createContextAndEntity does; otherwise it stays null until set.
                if (_StoreItem == null && _entity.pms_StoreItemReference.IsLoaded && _entity.pms_StoreItem != null)
                    _StoreItem = new PMS_StoreItem(_entity.pms_StoreItem);
                return _StoreItem;
            }
            set { _StoreItem = value; RaisePropertyChanged(() => StoreItem); }
        }

        public override Ship Ship { get { return _Ship; } set { _Ship = value; RaisePropertyChanged(() => Ship); } }

        /// <summary>
        /// Only this constructor makes a new pms_StoreReserve itself; the others take an existing
        /// row or an id.
        /// </summary>
        public PMS_StoreReserve() : base(EntitySetName) { _entity = new pms_StoreReserve(); }
        public PMS_StoreReserve(int id) : base(EntitySetName, id) { }
        internal PMS_StoreReserve(pms_StoreReserve entity) : base(EntitySetName, entity) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // The Include path joins the two entity names with a dot, loading the store item and
            // its spare-library record together with the reserve.
            _entity = _context.pms_StoreReserves.Include(string.Format("{0}.{1}", PMS_StoreItem.EntityName, PMS_SpareLib.EntityName)).Single(item => item.Id == id);
        }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new PMS_StoreReserve();
        }

        /// <summary>
        /// Резервы детали судна; a ship without an id gives the reserves of all ships.
        /// </summary>
        public static ObservableCollection<PMS_StoreReserve> GetAllByStoreItemForShip(PMS_StoreItem storeItem, Ship ship)
        {
            var res = new ObservableCollection<PMS_StoreReserve>();
            using (MainContext context = CreateCurrentContext())
            {
                int idStoreItem = storeItem.Id;
                IQueryable<pms_StoreReserve> reserves = context.pms_StoreReserves.Where(item => item.IdStoreItem == idStoreItem);
                // Three cases: a null ship gives the company reserves, a ship with an ID gives
                // only that ship's, and a ship without an ID skips the ship filter, so every
                // reserve of the item is returned, the company's included.
                if (ship == null)
                    reserves = reserves.Where(item => item.IdShip == null);
                else if (ship.ID.HasValue)
                {
                    int idShip = ship.ID.Value;
                    reserves = reserves.Where(item => item.IdShip == idShip);
                }
                // The rows are read inside the using block, before the context is disposed.
                foreach (pms_StoreReserve entity in reserves)
                    res.Add(new PMS_StoreReserve(entity) { StoreItem = storeItem, Ship = ship });
            }
            return res;
        }

        /// <summary>Все резервы для судна</summary>
        public static ObservableCollection<PMS_StoreReserve> GetAllForShip(Ship ship)
        {
            var res = new ObservableCollection<PMS_StoreReserve>();
            using (MainContext context = CreateCurrentContext())
            {
                // The ship must not be null, since its ID is read here.
                int? idShip = ship.ID;
                foreach (pms_StoreReserve entity in context.pms_StoreReserves.Where(item => item.IdShip == idShip))
                    res.Add(new PMS_StoreReserve(entity) { Ship = ship });
            }
            return res;
        }

        /// <summary>Резерв (или снятие резерва) процедурой базы, которая проверяет остаток на складе</summary>
        internal override void DoReserve(decimal incrementNum, ref System.Data.Objects.ObjectParameter id,
            ref System.Data.Objects.ObjectParameter result, ref System.Data.Objects.ObjectParameter currentNumberInStore,
            ref System.Data.Objects.ObjectParameter currentNumberReserve, ref System.Data.Objects.ObjectParameter currentNumberAllReserve)
        {
            using (MainContext context = CreateCurrentContext())
            {
                // DoStoreReserve receives the quantity parameters as reserve, all reserves, in
                // store and then result, an order different from that of DoReserve's own
                // parameters; incrementNum is passed on unchanged.
                context.DoStoreReserve(id, IdStoreItem, IdShip, Description, incrementNum,
                    currentNumberReserve, currentNumberAllReserve, currentNumberInStore, result);
            }
        }
    }
}
