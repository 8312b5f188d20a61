using DBServices.UsualEntity;

namespace DBServices
{
    public abstract partial class ChangingEntity
    {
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
