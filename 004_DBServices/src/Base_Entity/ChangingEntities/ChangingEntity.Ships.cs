using System;
using System.Collections.Generic;
using DBServices.UsualEntity;

namespace DBServices
{
    public abstract partial class ChangingEntity
    {
        /// <summary>
        /// True when a package with this entity was sent to the ship: its last export went to it, or
        /// a remove command or package of that ship came after the entity was created.
        /// </summary>
        public bool WasEverExportedToShip(Ship ship)
        {
            if (!WasEverExported()) return false;
            if (IsOwnedByParticularShip) return true;
            return ExportImportPackage.WasExportedToShipAfter(ship.Id, ChangeInfo.CreateDate);
        }


        public void CreateRemovingCommandForEachShip(List<Ship> shipList, DateTime cmdDate)
        {
            ExecuteInTransaction(list =>
            {
                foreach (Ship ship in shipList)
                    RemoveCommandManager.CreateRemovingCommandForEntity(this, ship.Id, false, cmdDate).AddInTransact(ref list);
            });
        }
    }
}

namespace DBServices.UsualEntity
{
    public static partial class RemoveCommandManager
    {
        /// <summary>
        /// For an entity that the company sends to all ships: one command for each ship that got it.
        /// </summary>
        public static void AddRemovingCommandForEachShipThatRequiredInTransact<ChEntity>(ChEntity entity, ref List<UsedContext> listUsedContext)
            where ChEntity : ChangingEntity
        {
            if (!IsRemovingCommandRequired(entity)) return;
            DateTime now = DateTime.Now;
            foreach (Ship ship in Ship.GetAll(false, false))
                if (entity.WasEverExportedToShip(ship))
                    CreateRemovingCommandForEntity(entity, ship.Id, false, now).AddInTransact(ref listUsedContext);
        }
    }
}
