using System.Collections.Generic;
using DBServices.PMS;
using DBServices.UsualEntity;

namespace DBServices
{
    /// <summary>
    /// Операции над списками изменяемых сущностей одного типа в общей транзакции.
    /// </summary>
    public static class ChangingEntityManager<ChEntity> where ChEntity : ChangingEntity
    {
        /// <summary>
        /// Deletes the entity with its change-info record; with addRemoveCommand, a remove command
        /// is added for its ship when the other side has the entity.
        /// </summary>
        public static void DeleteInTransact(ChEntity entity, bool addRemoveCommand, ref List<UsedContext> listUsedContext)
        {
            if (addRemoveCommand)
            {
                int? idShip = entity is PMS_IIsOwnedByShip ? ((PMS_IIsOwnedByShip)entity).IdShip : null;
                RemoveCommandManager.AddRemovingCommandIfRequiredInTransact(entity, false, idShip, ref listUsedContext);
            }
            entity.DeleteInTransact(ref listUsedContext);
        }

        public static void DeleteEntityListInTransact(List<ChEntity> entities, ref List<UsedContext> listUsedContext)
        {
            if (entities == null) return;
            foreach (ChEntity entity in entities)
                entity.DeleteWithImitatorInTransact(ref listUsedContext);
        }

        /// <summary>
        /// Accepts each entity still waiting for the company's acceptance.
        /// </summary>
        public static void AcceptEntityListInTransact(List<ChEntity> entities, ref List<UsedContext> listUsedContext, PMS_ChangingEntity.UpdateChangeInfoForEntity updateChangeInfo)
        {
            if (entities == null) return;
            foreach (ChEntity entity in entities)
            {
                PMS_ChangingEntity pmsEntity = entity as PMS_ChangingEntity;
                if (pmsEntity != null) pmsEntity.AcceptInTransact(ref listUsedContext, updateChangeInfo);
            }
        }
    }
}
