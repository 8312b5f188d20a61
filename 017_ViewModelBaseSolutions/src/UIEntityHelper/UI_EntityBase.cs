using System;

namespace ViewModelBaseSolutions.UIEntityHelper
{
    /// <summary>
    /// Сущность представления над сущностью базы TEntity: свойства наследника читают и пишут
    /// _entity и уведомляют представление. Two wrappers of saved entities (Id above 0) of the same
    /// type are equal when their Ids are.
    /// </summary>
    public abstract class UI_EntityBase<TEntity> : NotificationObjectWithDataErrorInfo
    {
        protected TEntity _entity;

        public abstract int Id { get; }

        public abstract bool WasPropertiesValuesChanged { get; }

        /// <summary>
        /// Новая запись над новой сущностью
        /// </summary>
        protected UI_EntityBase()
            : this(Activator.CreateInstance<TEntity>())
        {
        }

        protected UI_EntityBase(TEntity entity)
        {
            SetEntity(entity);
        }

        /// <summary>
        /// Replaces the wrapped entity; every bound property is refreshed.
        /// </summary>
        public virtual void SetEntity(TEntity entity)
        {
            _entity = entity;
            RaisePropertyChanged(string.Empty);
        }

        public virtual TEntity GetEntity()
        {
            return _entity;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;
            var other = obj as UI_EntityBase<TEntity>;
            return other != null && other.GetType() == GetType() && Id > 0 && Id == other.Id;
        }

        public override int GetHashCode()
        {
            return Id > 0 ? Id.GetHashCode() ^ GetType().GetHashCode() : base.GetHashCode();
        }
    }
}
