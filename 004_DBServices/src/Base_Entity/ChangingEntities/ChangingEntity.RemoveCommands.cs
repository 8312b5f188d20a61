using DBServices.UsualEntity;

namespace DBServices
{
    public abstract partial class ChangingEntity
    {
        /// <summary>
        /// Deletes the entity and, when the other side already has it, leaves it the remove command
        /// for the ship idShip (null: for the company), in one transaction.
        /// </summary>
        public void DeleteAndCreateRemoveCommandForShip(int? idShip)
        {
            ExecuteInTransaction(list =>
            {
                RemoveCommandManager.AddRemovingCommandIfRequiredInTransact(this, false, idShip, ref list);
                DeleteInTransact(ref list);
            });
        }

        /// <summary>
        /// Deletes an entity that the company sends to the ships, with a remove command for each
        /// ship that got it, in one transaction.
        /// </summary>
        public void DeleteAndCreateRemoveCommandsForAllShips()
        {
            ExecuteInTransaction(list =>
            {
                RemoveCommandManager.AddRemovingCommandForEachShipThatRequiredInTransact(this, ref list);
                DeleteInTransact(ref list);
            });
        }
    }
}
