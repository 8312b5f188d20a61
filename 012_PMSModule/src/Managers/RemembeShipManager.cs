/*
 * Keeps the user's ship choice between sessions. In Company or Fleet mode, SetRememberShipAction
 * registers a handler so that each change of the current ship writes its id into the user
 * settings. SetShip later reads that id back and selects the ship again.
 */
using BaseLib;
using System;
using BaseLib.Tree;
using DBServices.PMS;
using System.Security;

namespace PMSModule.Managers
{
    public class RemembeShipManager
    {
        internal static void SetRememberShipAction()
        {
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company || AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Fleet)
                Shared.CurrentShipManager.SetActionOnCurrentShipChanged(RememberSelectedShip);

        }

        public static void SetShip()
        {
            Int32 IdShip = ModuleSettings.UserSettings.CurrentVesselId;
            // A stored id of zero or less means nothing was saved, so the current ship is left as
            // it is.
            if (IdShip > 0)
            {
                Shared.CurrentShipManager.SetShip(IdShip);
            }
        }

        static void RememberSelectedShip()
        {
            DBServices.UsualEntity.Ship CurrentSelectedShip = Shared.Module.CurrentShip;
            if (CurrentSelectedShip != null && CurrentSelectedShip.Id != ModuleSettings.UserSettings.CurrentVesselId)
            {
                ModuleSettings.UserSettings.CurrentVesselId = CurrentSelectedShip.Id;
            }
        }
    }
}
