using System;
using System.Collections.Generic;
using System.Linq;

namespace ViewModelBaseSolutions.UIEntityHelper
{
    /// <summary>
    /// Преобразование списков сущностей базы в списки сущностей представления и обратно.
    /// A null list stays null.
    /// </summary>
    public static class UIEntityListConvertor
    {
        /// <summary>
        /// Each item is wrapped by the TUIEntity constructor that takes the entity.
        /// </summary>
        public static List<TUIEntity> Convert<TEntity, TUIEntity>(IEnumerable<TEntity> entities)
        {
            if (entities == null)
                return null;
            return entities.Select(e => (TUIEntity)Activator.CreateInstance(typeof(TUIEntity), e)).ToList();
        }

        public static List<TEntity> GetTEntityList<TUIEntity, TEntity>(IEnumerable<TUIEntity> uiEntities)
            where TUIEntity : UI_EntityBase<TEntity>
        {
            if (uiEntities == null)
                return null;
            return uiEntities.Select(i => i.GetEntity()).ToList();
        }
    }
}
