/*
 * Holds the reserved quantity of one store item for one ship, or for no ship when Ship is null.
 * GetReserveForEachShip builds the full list: it reads the totals per ship from the store item,
 * adds the row without a ship first and then one row per ship from ShipManager. CountReserveSum
 * recomputes one row's total and notifies bindings.
 */
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using Shared;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using BaseLib.Services;
using PMSModule.UI.Directories;

namespace PMSModule.UIEntities
{
    /// <summary>
    /// Резерв для судна по конкретной позиции из ресупловой базы.
    /// </summary>
    public class UI_StoreReserveAndOrderForShip : NotifyPropertyChanged
    {
        public Ship Ship { get; private set; }
        public decimal ReserveSum { get; private set; }
        public decimal OrderSum { get; private set; }

        /// <summary>
        /// Резерв для судна из расходования предводств.
        /// </summary>
        public ObservableCollection<PMS_StoreReserve> StoreReserveItems { get; set; }
        /// <summary>
        /// Резерв для судна из плана работ.
        /// </summary>
        public ObservableCollection<PMS_StoreReserveForJobPlan> StoreReserveForJobPlanItems { get; set; }

        public PMS_StoreItem StoreItem { get; private set; }

        public bool IsInnerCompanyReserve
        {
            get
            {
                // A null Ship marks the row for reserve not tied to any ship.
                return Ship == null;
            }
        }

        public UI_StoreReserveAndOrderForShip(PMS_StoreItem storeItem, Ship ship)
        {
            this.Ship = ship;
            this.StoreItem = storeItem;
        }

        public UI_StoreReserveAndOrderForShip(PMS_StoreItem storeItem, Ship ship, decimal reserveSum)
            :this(storeItem, ship)
        {
            this.ReserveSum = reserveSum;
        }

        /// <summary>
        /// Считает общее кол-во зарезервированной позиции.
        /// </summary>
        public void CountReserveSum()
        {
            // Recomputed through PMS_IStoreReserve for this item and ship, then raised so bound
            // views refresh.
            ReserveSum = PMS_IStoreReserve.CountReserveForShip(StoreItem, Ship);
            RaisePropertyChanged(() => ReserveSum);
        }

        /// <summary>
        /// По введенному з/ч получает список резервов по каждому судну
        /// </summary>
        public static ObservableCollection<UI_StoreReserveAndOrderForShip> GetReserveForEachShip(PMS_StoreItem storeItem)
        {
            ObservableCollection<UI_StoreReserveAndOrderForShip> list = new ObservableCollection<UI_StoreReserveAndOrderForShip>();

            // Totals are keyed by ship Id; this method reads key 0 as the reserve without a ship.
            Dictionary<int, decimal> reserves = storeItem.GetReserveByStoreItemForEachShips();

            // With no key 0 the default pair comes back, so the row without a ship shows 0 and
            // stays first in the list.
            var reserveCommon = reserves.Where(i => i.Key == 0).FirstOrDefault();
            list.Add(new UI_StoreReserveAndOrderForShip(storeItem, null, reserveCommon.Value));

            List<Ship> ships = Shared.ShipManager.GetShipList(false, false, false, null).ToList();
            if (ships != null)
            {
                foreach (var item in ships)
                {
                    // Ships without an entry also get a 0 row, while Ids present only in reserves
                    // get no row.
                    var reserve = reserves.Where(i => i.Key == item.Id).FirstOrDefault();
                    list.Add(new UI_StoreReserveAndOrderForShip(storeItem, item, reserve.Value));
                }
            }

            return list;
        }
    }
}
