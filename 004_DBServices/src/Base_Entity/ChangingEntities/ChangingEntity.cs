using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Linq;
using DBServices.Base_Entity.ChEntities;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices
{
    /// <summary>
    /// Изменяемая сущность: сущность основной базы с записью об изменениях (ChangeInfo), которая
    /// выгружается и загружается между судном и компанией.
    /// </summary>
    [Serializable]
    public abstract partial class ChangingEntity : MainEntity, IChangingEntity
    {
        [NonSerialized]
        private TransformerChangeInfo _ChangeInfoTransformer;

        #region Абстрактные члены

        public abstract int IdChangeInfo { get; set; }
        public abstract int? IDOuter { get; set; }
        public abstract ChangeInfoRecord ChangeInfo { get; set; }
        public abstract EntityTypeVariant EntityType { get; }

        /// <summary>
        /// Кто управляет сущностью и как она передается между сторонами
        /// </summary>
        internal abstract ChangingEntitySpecificity Specificity { get; }

        internal abstract ChangingEntity GetNewChangingEntityObject();

        #endregion

        #region Свойства

        /// <summary>Состояние сущности по её записи об изменениях; null, пока запись не загружена</summary>
        public EntityState? State
        {
            get { return ChangeInfo != null ? ChangeInfo.State : (EntityState?)null; }
        }

        public bool IsNotUsed
        {
            get { return ChangeInfo != null && ChangeInfo.IsNotUsed; }
        }

        public bool IsOwnedByParticularShip { get { return Specificity.IsOwnedByParticularShip; } }

        public TransformerChangeInfo ChangeInfoTransformer
        {
            get { return _ChangeInfoTransformer; }
            set { _ChangeInfoTransformer = value; RaisePropertyChanged(() => ChangeInfoTransformer); }
        }

        /// <summary>
        /// The change information to show: the combined one of the entity and its parts when it
        /// was loaded, else the entity's own record.
        /// </summary>
        public IChangeInfo ChangeInfoForViewing
        {
            get { return ChangeInfoTransformer != null ? (IChangeInfo)ChangeInfoTransformer : ChangeInfo; }
        }

        public MainContext CurrentContext { get { return _currentContext; } }

        /// <summary>Сущность хотя бы раз выгружалась</summary>
        public bool HasBeenExported { get { return ChangeInfo != null && ChangeInfo.LastExportDate.HasValue; } }

        /// <summary>Сущность выгружалась или загружалась</summary>
        public bool HasBeenExportedOrImported { get { return ChangeInfo != null && (ChangeInfo.LastExportDate.HasValue || ChangeInfo.LastImportDate.HasValue); } }

        #endregion

        #region Конструкторы

        protected ChangingEntity(string entitySetName) : base(entitySetName) { }
        protected ChangingEntity(string entitySetName, int id) : base(entitySetName, id) { }
        protected ChangingEntity(string entitySetName, EntityObject entity) : base(entitySetName, entity) { }
        protected ChangingEntity(string entitySetName, EntityObject entity, MainContext context)
            : base(entitySetName, entity, context, true) { }

        #endregion

        #region Создание объектов

        internal override MainEntity GetNewMainEntityObject()
        {
            return GetNewChangingEntityObject();
        }

        /// <summary>
        /// The imitator carries the key and the change-info key, so the record can be reached too.
        /// </summary>
        internal override Entity<MainContext> CreateSelfImitator()
        {
            return CreateSelfImitator(true);
        }

        /// <summary>
        /// With withChangeInfo the imitator also gets an imitator of the change-info record.
        /// </summary>
        internal ChangingEntity CreateSelfImitator(bool withChangeInfo)
        {
            ChangingEntity imitator = GetNewChangingEntityObject();
            imitator.Id = Id;
            imitator.IdChangeInfo = IdChangeInfo;
            if (withChangeInfo && IdChangeInfo != 0)
                imitator.ChangeInfo = ChangingEntityManager.CreateChangeInfoImitator(IdChangeInfo);
            return imitator;
        }

        #endregion

        #region Записи об изменениях

        public void LoadChangeInfo(bool loadUsersInfo, bool loadLastExImPackageInfo)
        {
            ChangeInfoLoader.LoadChangeInfo(this, loadUsersInfo, loadLastExImPackageInfo);
        }

        public void LoadChangeInfo()
        {
            LoadChangeInfo(false, false);
        }

        /// <summary>
        /// Loads the entity's own record and, for entities that have parts, the record combined
        /// from them (ChangeInfoForViewing).
        /// </summary>
        public void LoadFullChangeInfo(bool loadUsersInfo, bool loadLastExImPackageInfo)
        {
            LoadChangeInfo(loadUsersInfo, loadLastExImPackageInfo);
            ChangeInfoLoader.LoadTransformerChangeInfoForView(this, loadUsersInfo, loadLastExImPackageInfo);
        }

        public void LoadFullChangeInfo(bool loadLastExImPackageInfo)
        {
            LoadFullChangeInfo(true, loadLastExImPackageInfo);
        }

        /// <summary>
        /// Запросы записей частей сущности, из которых складывается общая запись об изменениях;
        /// null - у сущности нет частей.
        /// </summary>
        protected internal virtual List<IQueryable<IC_LogRecordWithChangeInfo>> GetQueriesForEntitiesForCreatingViewTransformerChangeInfo(MainContext context)
        {
            return null;
        }

        /// <summary>
        /// Stamps the record with the current user and time (loading the record when needed).
        /// </summary>
        public void UpdateChangeInfo()
        {
            if (ChangeInfo == null) LoadChangeInfo();
            ChangingEntityManager.UpdateChangeInfo(ChangeInfo);
        }

        public bool WasEverExported()
        {
            if (ChangeInfo == null) LoadChangeInfo();
            return HasBeenExported;
        }

        public bool WasEverImported()
        {
            if (ChangeInfo == null) LoadChangeInfo();
            return ChangeInfo != null && ChangeInfo.LastImportDate.HasValue;
        }

        #endregion

        #region Транзакционные операции

        /// <summary>
        /// The change-info record is written first (a new one is made when none is set), so that
        /// the entity row can refer to it.
        /// </summary>
        internal override void AddInTransact(ref List<UsedContext> listUsedContext)
        {
            if (ChangeInfo == null) ChangeInfo = ChangingEntityManager.CreateChangeInfoForEntity(this);
            if (ChangeInfo.Id == 0) ChangeInfo.AddInTransact(ref listUsedContext);
            IdChangeInfo = ChangeInfo.Id;
            base.AddInTransact(ref listUsedContext);
        }

        /// <summary>
        /// A loaded change-info record is saved in the entity's context together with the entity.
        /// </summary>
        internal override bool SaveInTransact(ref List<UsedContext> listUsedContext)
        {
            MainContext context = EnsureContext(true);
            if (ChangeInfo != null && ChangeInfo.GetEntity().EntityState == System.Data.EntityState.Detached)
                ChangeInfo.AttachEntityToNewContext(context);
            return base.SaveInTransact(ref listUsedContext);
        }

        /// <summary>
        /// Removes the entity and then its change-info record.
        /// </summary>
        internal override void CheckForDelete(MainContext context = null)
        {
            if (context == null) context = _currentContext;
            if (context == null) { AttachEntityToNewContext(); context = _context; }
            base.CheckForDelete(context);
            if (IdChangeInfo != 0)
            {
                ChangeInfoRecord changeInfo = ChangeInfo ?? ChangingEntityManager.CreateChangeInfoImitator(IdChangeInfo);
                changeInfo.CheckForDelete(context);
            }
        }

        /// <summary>Добавление сущности при загрузке пакета (запись об изменениях уже задана)</summary>
        public virtual void AddByImportInTransact(ref List<UsedContext> listUsedContext)
        {
            AddInTransact(ref listUsedContext);
        }

        public virtual bool SaveByImportInTransact(ref List<UsedContext> listUsedContext)
        {
            return SaveInTransact(ref listUsedContext);
        }

        /// <summary>Выполнение команды удаления, пришедшей в пакете</summary>
        public virtual void RemoveCommandExecuteInTransact(ref List<UsedContext> listUsedContext)
        {
            DeleteWithImitatorInTransact(ref listUsedContext);
        }

        public override bool Save()
        {
            bool result = base.Save();
            if (ChangeInfo != null) ChangeInfo.ResetChanges();
            return result;
        }

        #endregion

        #region Команды удаления

        /// <summary>
        /// Команда удаления сущности, созданная CreateRemovingCommand; it is stored when the entity
        /// is deleted (or by the caller), in the same transaction.
        /// </summary>
        public RemoveCommand RemoveCommand { get; private set; }

        /// <summary>
        /// Creates the remove command of this entity for the ship (null: the company) dated cmdDate;
        /// it is kept in RemoveCommand until the entity is deleted.
        /// </summary>
        public void CreateRemovingCommand(int? idShip, DateTime cmdDate, bool isReject)
        {
            RemoveCommand = RemoveCommandManager.CreateRemovingCommandForEntity(this, idShip, isReject, cmdDate);
        }

        void addRemoveCommandInTransact(ref List<UsedContext> listUsedContext)
        {
            if (RemoveCommand == null) return;
            ChangingEntityManager.AddRemoveCommandInTransact(RemoveCommand, ref listUsedContext);
            RemoveCommand = null;
        }

        internal override void DeleteInTransact(ref List<UsedContext> listUsedContext)
        {
            addRemoveCommandInTransact(ref listUsedContext);
            base.DeleteInTransact(ref listUsedContext);
        }

        internal override void DeleteWithImitatorInTransact(ref List<UsedContext> listUsedContext)
        {
            addRemoveCommandInTransact(ref listUsedContext);
            base.DeleteWithImitatorInTransact(ref listUsedContext);
        }

        #endregion
    }

    /// <summary>
    /// Изменяемая сущность над объектом Entity Framework типа IC_Entity.
    /// </summary>
    [Serializable]
    public abstract class ChangingEntity<IC_Entity> : ChangingEntity, IChangingEntity<IC_Entity>
        where IC_Entity : EntityObject, IC_EntityWithChangeInfo
    {
        [NonSerialized]
        private ChangeInfoRecord _ChangeInfo;

        protected internal IC_Entity _entity
        {
            get { return (IC_Entity)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.Id; }
            set { _entity.Id = value; RaisePropertyChanged(() => Id); }
        }

        public override int IdChangeInfo
        {
            get { return _entity.IdChangeInfo; }
            set { _entity.IdChangeInfo = value; RaisePropertyChanged(() => IdChangeInfo); }
        }

        public override int? IDOuter
        {
            get { return _entity.IDOuter; }
            set { _entity.IDOuter = value; RaisePropertyChanged(() => IDOuter); }
        }

        /// <summary>
        /// Built from the loaded reference only; null while the record is not loaded.
        /// </summary>
        public override ChangeInfoRecord ChangeInfo
        {
            get
            {
                if (_ChangeInfo == null && IdChangeInfo != 0 && _entity.C_ChangeInfoReference.IsLoaded && _entity.C_ChangeInfo != null)
                    _ChangeInfo = new ChangeInfoRecord(_entity.C_ChangeInfo);
                return _ChangeInfo;
            }
            set { _ChangeInfo = value; RaisePropertyChanged(() => ChangeInfo); }
        }

        protected ChangingEntity(string entitySetName)
            : base(entitySetName)
        {
            _entity = typeof(IC_Entity).GetConstructor(new Type[0]).Invoke(new object[0]) as IC_Entity;
        }
        protected ChangingEntity(string entitySetName, int id) : base(entitySetName, id) { }
        protected ChangingEntity(string entitySetName, IC_Entity entity) : base(entitySetName, entity) { }
        protected ChangingEntity(string entitySetName, IC_Entity entity, MainContext context) : base(entitySetName, entity, context) { }

        internal abstract ChangingEntity<IC_Entity> GetNewChangingIC_EntityObject();

        internal override ChangingEntity GetNewChangingEntityObject()
        {
            return GetNewChangingIC_EntityObject();
        }
    }
}
