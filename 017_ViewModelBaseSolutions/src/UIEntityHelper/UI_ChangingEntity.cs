using DBServices;

namespace ViewModelBaseSolutions.UIEntityHelper
{
    /// <summary>
    /// Сущность представления над версионируемой сущностью (ChangingEntity), которая
    /// выгружается и загружается между судном и компанией.
    /// </summary>
    public abstract class UI_ChangingEntity<TEntity> : UI_CEntity<TEntity>
        where TEntity : IChangingEntityBase
    {
        protected UI_ChangingEntity() : base() { }
        protected UI_ChangingEntity(TEntity entity) : base(entity) { }
    }
}
