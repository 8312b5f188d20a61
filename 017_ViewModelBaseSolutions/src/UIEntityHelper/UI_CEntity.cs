namespace ViewModelBaseSolutions.UIEntityHelper
{
    /// <summary>
    /// Сущность представления над сущностью базы, которая сама добавляется, сохраняется и
    /// удаляется (DBServices.IEntity).
    /// </summary>
    public abstract class UI_CEntity<TEntity> : UI_EntityBase<TEntity>, IEntity
        where TEntity : DBServices.IEntity
    {
        public override int Id
        {
            get { return _entity.Id; }
        }

        public override bool WasPropertiesValuesChanged
        {
            get { return _entity.WasPropertiesValuesChanged; }
        }

        protected UI_CEntity() : base() { }
        protected UI_CEntity(TEntity entity) : base(entity) { }

        public virtual void Add()
        {
            _entity.AddComplex();
        }

        /// <summary>
        /// Saves only when something was changed; returns whether changes were written.
        /// </summary>
        public virtual bool Save()
        {
            if (!WasPropertiesValuesChanged)
                return false;
            return _entity.Save();
        }

        public virtual void Delete()
        {
            _entity.DeleteWithImitator();
        }
    }
}
