using System;
using System.Collections.Generic;
using EntityState = System.Data.EntityState;
using EntityKey = System.Data.EntityKey;
using System.Data.Metadata.Edm;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Transactions;
using DBServices.UsualEntity;

namespace DBServices
{
    /// <summary>
    /// Сущность базы над объектом Entity Framework: держит объект сущности и контекст, в котором он
    /// получен, и выполняет добавление, сохранение и удаление (отдельно или в общей транзакции).
    /// The entity either owns its context (_context, loaded by id or attached anew) or works in a
    /// context shared with a list (_listContext), which the list's owner disposes.
    /// </summary>
    [Serializable]
    public abstract class Entity<TContext> : dbEntity, IEntity where TContext : ObjectContext
    {
        #region Поля

        [NonSerialized]
        protected internal EntityObject _entityObj;
        [NonSerialized]
        protected internal TContext _context;
        [NonSerialized]
        internal TContext _listContext;

        /// <summary>Имя набора сущностей в контексте (например, "pms_Objects")</summary>
        internal string EntitySetName { get; private set; }

        /// <summary>
        /// The context the entity is tracked in now: its own one, else the list's one, else null.
        /// </summary>
        protected internal TContext _currentContext { get { return _context ?? _listContext; } }

        public EntityObject GetEntity() { return _entityObj; }

        #endregion

        #region Конструкторы

        protected Entity(string entitySetName)
        {
            EntitySetName = entitySetName;
        }

        protected Entity(string entitySetName, int id)
            : this(entitySetName)
        {
            createContextAndEntity(id);
        }

        protected Entity(string entitySetName, EntityObject entity)
            : this(entitySetName)
        {
            _entityObj = entity;
        }

        protected Entity(string entitySetName, EntityObject entity, TContext context, bool isListContext)
            : this(entitySetName, entity)
        {
            if (isListContext) _listContext = context;
            else _context = context;
        }

        #endregion

        #region Создание контекста и объектов

        protected abstract TContext createContext();

        /// <summary>
        /// Creates the entity's own context and loads the row with this id into it.
        /// </summary>
        protected virtual void createContextAndEntity(int id)
        {
            _context = createContext();
            loadEntityById(id);
        }

        /// <summary>
        /// Loads the row of this entity set by its key; the key member is read from the model.
        /// Throws ObjectNotFoundException when no row has this id.
        /// </summary>
        protected virtual void loadEntityById(int id)
        {
            EntityContainer container = _context.MetadataWorkspace.GetEntityContainer(_context.DefaultContainerName, DataSpace.CSpace);
            EntitySet set = container.GetEntitySetByName(EntitySetName, false);
            EntityKey key = new EntityKey(container.Name + "." + set.Name, set.ElementType.KeyMembers[0].Name, id);
            _entityObj = (EntityObject)_context.GetObjectByKey(key);
        }

        /// <summary>Новый пустой объект того же типа</summary>
        internal abstract Entity<TContext> GetNewEntityObject();

        /// <summary>
        /// Имитатор: новый объект того же типа с тем же Id. Attached to a context it stands for the
        /// stored row, so the row can be changed or deleted without being loaded.
        /// </summary>
        internal virtual Entity<TContext> CreateSelfImitator()
        {
            Entity<TContext> imitator = GetNewEntityObject();
            imitator.Id = Id;
            return imitator;
        }

        #endregion

        #region Контекст

        /// <summary>
        /// Attaches the entity object as unchanged to the given context, or to a new context that
        /// the entity then owns. An object tracked by another context is detached from it first.
        /// </summary>
        internal virtual void AttachEntityToNewContext(TContext context = null)
        {
            if (_entityObj.EntityState != EntityState.Detached && _currentContext != null)
                DetachEntityFromContext(_currentContext);
            if (context == null)
            {
                _context = createContext();
                _listContext = null;
                context = _context;
            }
            else if (context != _context)
                _listContext = context;
            context.AttachTo(EntitySetName, _entityObj);
        }

        /// <summary>
        /// Detaches the entity object from the given context (or from its current one) and returns
        /// the context it was detached from.
        /// </summary>
        internal virtual TContext DetachEntityFromContext(TContext context = null)
        {
            if (context == null) context = _currentContext;
            if (context != null && _entityObj.EntityState != EntityState.Detached)
                context.Detach(_entityObj);
            if (context == _listContext) _listContext = null;
            return context;
        }

        public TContext GetContext()
        {
            return _currentContext;
        }

        /// <summary>
        /// The context to work in: the current one, or a new one that the entity owns, with the
        /// entity object attached (a new object stays detached until it is added). For a save, an
        /// object loaded in a context that is gone (a list's) is replaced by its row loaded anew by
        /// key, which takes the values the object holds now, as an object loaded for editing would.
        /// </summary>
        internal TContext EnsureContext(bool toSave = false)
        {
            if (_currentContext == null)
            {
                _context = createContext();
                EntityObject edited = _entityObj;
                bool hasKey = edited.EntityKey != null && !edited.EntityKey.IsTemporary;
                if (hasKey && toSave && edited.EntityState != EntityState.Detached)
                {
                    _entityObj = (EntityObject)_context.GetObjectByKey(edited.EntityKey);
                    _context.ApplyCurrentValues(EntitySetName, edited);
                }
                else if (hasKey)
                    _context.AttachTo(EntitySetName, _entityObj);
            }
            return _currentContext;
        }

        #endregion

        #region Транзакционные операции

        /// <summary>
        /// Adds the object to the current (or a new) context and writes it; the generated Id is
        /// set on return. The changes are accepted by the caller after the transaction completes.
        /// </summary>
        internal virtual void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            TContext context = _currentContext;
            if (context == null) context = _context = createContext();
            if (_entityObj.EntityState == EntityState.Detached)
                context.AddObject(EntitySetName, _entityObj);
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            listUsedContext.Add(new UsedContext(context));
        }

        internal virtual bool SaveInTransact(ref List<UsedContext> listUsedContext)
        {
            TContext context = EnsureContext(true);
            int count = context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            listUsedContext.Add(new UsedContext(context));
            return count >= 0;
        }

        internal virtual void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            TContext context = EnsureContext();
            CheckForDelete(context);
            context.SaveChanges(SaveOptions.DetectChangesBeforeSave);
            listUsedContext.Add(new UsedContext(context));
        }

        /// <summary>
        /// Deletes the stored row through an imitator in a new context, so this object and its
        /// context stay as they are.
        /// </summary>
        internal virtual void DeleteWithImitatorInTransact(ref List<UsedContext> listUsedContext)
        {
            Entity<TContext> imitator = CreateSelfImitator();
            imitator.AttachEntityToNewContext();
            imitator.DeleteInTransact(ref listUsedContext);
            listUsedContext.Add(new UsedContext(imitator._context, true));
        }

        /// <summary>
        /// Marks the object deleted in the given context (its current one, else a new one it is
        /// attached to as an imitator would be); nothing is written until that context is saved.
        /// </summary>
        internal virtual void CheckForDelete(TContext context = null)
        {
            if (context == null) context = _currentContext;
            if (context == null) { AttachEntityToNewContext(); context = _context; }
            if (_entityObj.EntityState == EntityState.Detached)
            {
                ObjectStateEntry entry;
                EntityKey key = _entityObj.EntityKey ?? context.CreateEntityKey(EntitySetName, _entityObj);
                if (context.ObjectStateManager.TryGetObjectStateEntry(key, out entry))
                {
                    if (entry.State != EntityState.Deleted) context.DeleteObject(entry.Entity);
                    return;
                }
                context.AttachTo(EntitySetName, _entityObj);
            }
            context.DeleteObject(_entityObj);
        }

        #endregion

        #region Операции с собственной транзакцией

        /// <summary>
        /// Runs the steps in one transaction; the contexts they used accept their changes only
        /// after the transaction has completed, and are disposed when they asked for it.
        /// </summary>
        internal static void ExecuteInTransaction(Action<List<UsedContext>> steps)
        {
            List<UsedContext> listUsedContext = new List<UsedContext>();
            try
            {
                using (TransactionScope ts = CreateTransaction())
                {
                    steps(listUsedContext);
                    ts.Complete();
                }
                foreach (UsedContext usedContext in listUsedContext)
                    usedContext.Context.AcceptAllChanges();
            }
            finally
            {
                foreach (UsedContext usedContext in listUsedContext)
                    usedContext.DisposeContextOnRequest();
            }
        }

        public virtual void Add()
        {
            ExecuteInTransaction(list => AddInTransact(ref list));
            ResetPropertiesValuesChanged();
        }

        /// <summary>
        /// Добавление со всеми подчиненными сущностями
        /// </summary>
        public virtual void AddComplex()
        {
            Add();
        }

        public virtual bool Save()
        {
            bool result = false;
            ExecuteInTransaction(list => result = SaveInTransact(ref list));
            ResetPropertiesValuesChanged();
            return result;
        }

        /// <summary>
        /// Adds the object in its own context and saves it at once with the given options (inside
        /// the caller's transaction, if any); the context stays with the object.
        /// </summary>
        public void Add(SaveOptions options)
        {
            TContext context = EnsureContext();
            context.AddObject(EntitySetName, _entityObj);
            context.SaveChanges(options);
            ResetPropertiesValuesChanged();
        }

        public bool Save(SaveOptions options)
        {
            TContext context = EnsureContext();
            context.SaveChanges(options);
            ResetPropertiesValuesChanged();
            return true;
        }

        /// <summary>
        /// Сохранение со всеми подчиненными сущностями
        /// </summary>
        public virtual bool SaveComplex()
        {
            return Save();
        }

        public virtual void Delete()
        {
            ExecuteInTransaction(list => DeleteInTransact(ref list));
        }

        /// <summary>
        /// Удаление сущности с помощью имитатора (объект и его контекст остаются как есть)
        /// </summary>
        public virtual void DeleteWithImitator()
        {
            ExecuteInTransaction(list => DeleteWithImitatorInTransact(ref list));
        }

        /// <summary>
        /// Reloads the scalar values of the object from the store, dropping unsaved changes.
        /// </summary>
        public virtual void Refresh()
        {
            TContext context = EnsureContext();
            if (_entityObj.EntityState != EntityState.Detached && _entityObj.EntityState != EntityState.Added)
                context.Refresh(RefreshMode.StoreWins, _entityObj);
            ResetPropertiesValuesChanged();
        }

        /// <summary>
        /// Disposes the context that the entity owns (a list's context is left to its owner).
        /// </summary>
        public void DisposeContext()
        {
            if (_context != null)
            {
                _context.Dispose();
                _context = null;
            }
        }

        #endregion
    }
}
