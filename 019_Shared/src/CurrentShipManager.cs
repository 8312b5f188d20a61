using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices.UsualEntity;

namespace Shared
{
    /// <summary>
    /// The ship the program works with now. Screens that depend on it register an action, which
    /// runs each time another ship becomes current.
    /// </summary>
    public static class CurrentShipManager
    {
        private static readonly List<Action> _actionsOnCurrentShipChanged = new List<Action>();

        public static Ship CurrentShip { get; private set; }

        /// <summary>
        /// Takes the first ship of the fleet as current, or none when the fleet is empty or cannot
        /// be read (which is logged). A ship install fixes its own ship afterwards with
        /// SetSingleShip.
        /// </summary>
        public static void Initialize()
        {
            try
            {
                SetCurrentShip(ShipManager.GetShipList(false).FirstOrDefault());
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in loading the ships for the current ship");
            }
        }

        /// <summary>
        /// The ship a single-ship install works for, as its licence names it: the ship with this
        /// number becomes current, and is recorded first when the database does not hold it yet.
        /// An install whose licence names no ship keeps the current one.
        /// </summary>
        public static void SetSingleShip(string name, string number, string flag)
        {
            if (string.IsNullOrEmpty(number))
                return;

            Ship ship = Ship.GetShipByIMO(number);
            if (ship == null)
            {
                ship = new Ship(name, number, flag);
                ship.Add();
                AppManager.WriteLog(string.Format("The ship {0} ({1}) is recorded as the ship of this install.", name, number));
            }
            SetCurrentShip(ship);
        }

        /// <summary>
        /// The action runs after every change of the current ship, in the order of registration.
        /// </summary>
        public static void SetActionOnCurrentShipChanged(Action action)
        {
            if (action != null)
                _actionsOnCurrentShipChanged.Add(action);
        }

        public static void SetShip(int idShip)
        {
            SetCurrentShip(ShipManager.GetShip(idShip));
        }

        /// <summary>
        /// Reads the current ship's settings again, after an import changed them.
        /// </summary>
        public static void UpdateSettings()
        {
            if (CurrentShip != null && !CurrentShip.IsEmpty)
                CurrentShip.Setting = ShipSetting.GetForShip(CurrentShip.Id, false);
        }

        /// <summary>
        /// Reads the current ship again after the fleet was edited. A ship that was deleted or
        /// hidden gives way to the first ship of the fleet.
        /// </summary>
        public static void ReloadCurrentShip()
        {
            Ship ship = CurrentShip != null && !CurrentShip.IsEmpty ? Ship.GetShipById(CurrentShip.Id, false) : null;
            CurrentShip = null;
            SetCurrentShip(ship ?? ShipManager.GetShipList(false).FirstOrDefault());
        }

        private static void SetCurrentShip(Ship ship)
        {
            bool isSameShip = Equals(CurrentShip, ship);
            CurrentShip = ship;
            if (isSameShip)
                return;
            foreach (Action action in _actionsOnCurrentShipChanged.ToList())
                action();
        }
    }
}
