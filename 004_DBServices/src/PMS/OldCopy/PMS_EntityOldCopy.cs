using System.Collections.Generic;
using System.Data.Objects.DataClasses;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Старая копия сущности PMS (строка со значениями до изменения последним пакетом), которая
    /// сохраняется в транзакции вместе с сущностью.
    /// </summary>
    public abstract class PMS_EntityOldCopy : MainEntity, PMS_IEntityOldCopy
    {
        protected PMS_EntityOldCopy(string entitySetName) : base(entitySetName) { }
        protected PMS_EntityOldCopy(string entitySetName, EntityObject entity) : base(entitySetName, entity) { }

        /// <summary>Forgets all old values (the entity is as the last package left it)</summary>
        public abstract void Clear();

        /// <summary>A new copy is added, a stored one is saved, in the transaction</summary>
        internal override void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            if (Id == 0) base.AddInTransact(ref listUsedContext);
            else SaveInTransact(ref listUsedContext);
        }

        void PMS_IEntityOldCopy.AddInTransact(ref List<UsedContext> listUsedContext) { AddInTransact(ref listUsedContext); }
    }
}
