/*
 * Returns an imitator of a changing entity for editing, attached through AttachEntityToNewContext
 * with a null argument.
 */
using System.Data.Objects.DataClasses;

namespace DBServices.Base_Entity.ChangingEntities
{
    public static class ChangingEntityFactory
    {
        public static ChEntity CreateImitatorForEdition<ChEntity>(ChEntity sourceEntity)
            where ChEntity : ChangingEntity
        {
            // If the imitator is not a ChEntity, the as cast gives null and the attach call on the
            // next line throws.
            ChEntity imitator = sourceEntity.CreateSelfImitator() as ChEntity;
            imitator.AttachEntityToNewContext(null);

            return imitator;

        }
    }
}
