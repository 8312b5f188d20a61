using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices.UsualEntity;

namespace Shared
{
    /// <summary>
    /// The fleet's visible ships, with their type and group, kept between reads. Load reads them
    /// again; the first read of ShipList loads them when nothing did before.
    /// </summary>
    public static class ShipFactory
    {
        private static List<Ship> _ShipList;

        public static List<Ship> ShipList
        {
            get
            {
                if (_ShipList == null)
                    Load();
                return _ShipList;
            }
        }

        /// <summary>
        /// False when the ships cannot be read; the list read before, if any, stays.
        /// </summary>
        public static bool Load()
        {
            try
            {
                _ShipList = ShipManager.GetShipList(true).ToList();
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in loading the ship list");
                return false;
            }
        }
    }
}
