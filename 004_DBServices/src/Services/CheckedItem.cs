using Microsoft.Practices.Prism.ViewModel;

namespace DBServices.Services
{
    /// <summary>
    /// An entity offered in a list with a check box. An entity that is already stored (Id set)
    /// starts checked; checking one that is not stored marks it for adding, unchecking a stored
    /// one marks it for deleting.
    /// </summary>
    public class CheckedItem<TEntity> : NotificationObject where TEntity : dbEntity
    {
        protected TEntity _entity;
        protected string _Name;
        private bool _IsChecked;

        public CheckedItem(TEntity entity) : this(entity, null) { }

        public CheckedItem(TEntity entity, string name)
        {
            _entity = entity;
            _Name = name;
            IsExist = entity != null && entity.Id > 0;
            _IsChecked = IsExist;
        }

        /// <summary>
        /// Whether the entity was stored when the item was made.
        /// </summary>
        public bool IsExist { get; private set; }

        public bool IsChecked
        {
            get { return _IsChecked; }
            set
            {
                _IsChecked = value;
                RaisePropertyChanged(() => IsChecked);
                RaisePropertyChanged(() => State);
            }
        }

        public CheckedState State
        {
            get
            {
                if (IsChecked == IsExist) return CheckedState.None;
                return IsChecked ? CheckedState.CheckForAdding : CheckedState.CheckForDeleting;
            }
        }
    }
}
