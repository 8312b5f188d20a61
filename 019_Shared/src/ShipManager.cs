using System.Collections.ObjectModel;
using DBServices;
using DBServices.UsualEntity;

namespace Shared
{
    /// <summary>
    /// The ships of the fleet and what the modules read of a ship: its type, settings prefix and
    /// unit of cargo.
    /// </summary>
    public static class ShipManager
    {
        /// <summary>
        /// The ships ordered by sort number and name; hidden ships only when asked, and one ship
        /// may be left out.
        /// </summary>
        public static ObservableCollection<Ship> GetShipList(bool loadFullInfo = true, bool loadSettings = false, bool showHidden = false, int? excludeShip = null)
        {
            return Ship.GetAll(loadFullInfo, loadSettings, showHidden, excludeShip);
        }

        /// <summary>
        /// A hidden ship is found as well, since records made for it keep pointing at it.
        /// </summary>
        public static Ship GetShip(int idShip)
        {
            return Ship.GetShipById(idShip, true);
        }

        public static Ship GetShip(int? idShip)
        {
            return idShip.HasValue ? GetShip(idShip.Value) : null;
        }

        public static void LoadShipType(Ship ship)
        {
            if (ship != null)
                ship.LoadShipType();
        }

        /// <summary>
        /// The prefix of the ship's requisition numbers, from its settings; null when it has none.
        /// </summary>
        public static string GetShipPrefix(int? idShip)
        {
            return idShip.HasValue ? ShipSetting.GetPrefixForShip(idShip.Value) : null;
        }

        /// <summary>
        /// Null for no ship or a ship without settings.
        /// </summary>
        public static UnitOfCargoValue? GetShipUnitOfCargo(int? idShip)
        {
            if (!idShip.HasValue)
                return null;
            ShipSetting setting = ShipSetting.GetForShip(idShip, false);
            return setting != null ? setting.UnitOfCargo : (UnitOfCargoValue?)null;
        }

        /// <summary>
        /// The unit as a report prints it ("t", "m3", "t DWT", "Passengers"); empty when unknown.
        /// </summary>
        public static string GetShipUnitOfCargoAsString(int? idShip)
        {
            UnitOfCargoValue? unit = GetShipUnitOfCargo(idShip);
            return unit.HasValue ? unit.Value.ToString().Replace('_', ' ') : string.Empty;
        }
    }
}
