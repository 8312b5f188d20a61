using DBServices.UsualEntity;

namespace DBServices
{
    public abstract partial class ChangingEntity
    {
        /// <summary>
        /// Deletes the entity through an imitator and, when the other side already has it, leaves
        /// a remove command for the ship idShip, in one transaction.
        /// </summary>
        public void DeleteAndCreateRemoveCommandForShip(int? idShip)
        {
            ExecuteInTransaction(list =>
            {
                RemoveCommandManager.AddRemovingCommandIfRequiredInTransact(this, false, idShip, ref list);
                DeleteWithImitatorInTransact(ref list);
            });
        }
    }
}
