using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Objects.DataClasses;
using DBServices.EDM;
using DBServices.UsualEntity;

namespace DBServices.PMS
{
    /// <summary>
    /// Изменяемая сущность PMS: к записи об изменениях добавляются принятие компанией, старая копия
    /// (состояние до последней загрузки пакета) и предложения изменений.
    /// </summary>
    [Serializable]
    public abstract class PMS_ChangingEntity : ChangingEntity, PMS_IChangingEntityExpansion
    {
        /// <summary>
        /// Callback that writes change information onto an entity.
        /// </summary>
        public delegate void SetChangeInfoForEntity(PMS_IChangingEntityExpansion entity);
        /// <summary>
        /// By default it updates only when needed; pass false to force the update.
        /// </summary>
        public delegate void UpdateChangeInfoForEntity(PMS_IChangingEntityExpansion entity, Boolean updateOnlyIfRequired = true);
        /// <summary>
        /// The entity must be both versioned and owned by a ship, so the handler can raise a deletion
        /// command for that ship.
        /// </summary>
        public delegate void CreateRemovingCommandIfRequired<CEntity>(CEntity entity)
            where CEntity : PMS_IChangingEntityExpansion, PMS_IIsOwnedByShip;

        [NonSerialized]
        private PMS_IOldCopy _OldCopy;
        [NonSerialized]
        private ObservableCollection<PMS_ProposeItem> _ProposeItemOnModify;

        protected PMS_ChangingEntity(string entitySetName) : base(entitySetName) { }
        protected PMS_ChangingEntity(string entitySetName, int id) : base(entitySetName, id) { }
        protected PMS_ChangingEntity(string entitySetName, EntityObject entity) : base(entitySetName, entity) { }
        protected PMS_ChangingEntity(string entitySetName, EntityObject entity, MainContext context) : base(entitySetName, entity, context) { }

        #region Создание объектов

        /// <summary>Новый пустой объект того же типа</summary>
        public abstract T SelfConstructor<T>() where T : class;

        internal override ChangingEntity GetNewChangingEntityObject()
        {
            return SelfConstructor<ChangingEntity>();
        }

        #endregion

        #region Состояние

        public bool IsTemplateEntity { get { return EntityType == EntityTypeVariant.TemplateEntity; } }

        /// <summary>
        /// A null ChangeInfo is read as having no old copy and no modify proposals.
        /// </summary>
        public bool IsOldCopyNonEmpty { get { return ChangeInfo != null ? ChangeInfo.IsOldCopyNonEmpty : false; } }
        public bool HasChanges { get { return IsOldCopyNonEmpty; } }
        public bool CouldHaveOldCopy { get { return this is PMS_ICouldHaveOldCopy; } }

        public PMS_IOldCopy OldCopy { get { return _OldCopy; } set { _OldCopy = value; } }

        public bool HasProposeItemOnModify { get { return ChangeInfo != null ? ChangeInfo.HasProposeItemOnModify : false; } }

        /// <summary>
        /// A creation proposal exists only for entities implementing
        /// PMS_IRequiredAcceptByCompanyInFact whose state is Waiting.
        /// </summary>
        public bool HasProposeItemOnCreate { get { return this is PMS_IRequiredAcceptByCompanyInFact ? State == UsualEntity.EntityState.Waiting : false; } }

        public ObservableCollection<PMS_ProposeItem> ProposeItemOnModify { get { return _ProposeItemOnModify; } set { _ProposeItemOnModify = value; } }

        /// <summary>
        /// Read from the PMS marker interfaces unless a class states it: an entity the ship makes
        /// and the company accepts, or one both sides send, is managed by both and goes both ways; one
        /// only the ship sends is the ship's, one only the company sends (directories, templates) the
        /// company's.
        /// </summary>
        internal override ChangingEntitySpecificity Specificity
        {
            get
            {
                bool toCompany = this is PMS_ICanExportToCompany || this is PMS_IRequiredAcceptByCompanyInFact;
                bool toShip = this is PMS_ICanExportToShip || this is PMS_IRequiredAcceptByCompanyInFact;
                bool ownedByShip = this is PMS_IIsOwnedByShip;
                if (toCompany && toShip)
                    return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Both, ChangingEntitySpecificity.ExportImportType.TwoWay, ownedByShip);
                if (toCompany)
                    return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Ship, ChangingEntitySpecificity.ExportImportType.OneWay, ownedByShip);
                return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.OneWay, ownedByShip);
            }
        }

        #endregion

        #region Записи об изменениях

        /// <summary>
        /// Reads the entity's record again from the database, so State and the other marks are the
        /// stored ones.
        /// </summary>
        public void LoadActualState()
        {
            if (IdChangeInfo == 0) return;
            if (ChangeInfo != null && ChangeInfo.GetContext() != null && ChangeInfo.GetContext() != _currentContext)
                ChangeInfo.DetachEntityFromContext();
            ChangeInfo = new ChangeInfoRecord(IdChangeInfo, _currentContext);
        }

        /// <summary>
        /// Загружает копию если она есть
        /// </summary>
        public void LoadCopy(int actualPeriod_D)
        {
            if (!CouldHaveOldCopy) return;
            PMS_ICouldHaveOldCopy entity = this as PMS_ICouldHaveOldCopy;
            // The copy is loaded once, only if not already set and only if the change record says
            // it is still current for the period.
            if (entity.OldCopy == null && ChangeInfo != null && ChangeInfo.CheckActualyNotificationOldCopy(actualPeriod_D))
            {
                entity.OldCopy = entity.GetCurrnetOldCopy();
                RaisePropertyChanged(() => OldCopy);
            }
        }

        /// <summary>
        /// Есть ли запись об изменении. Изменения должны быть в текущем отчетном периоде
        /// </summary>
        public virtual bool IsRequiredNotifyAboutChangesMadeByImport(int actualPeriod_D)
        {
            return ChangeInfo != null && ChangeInfo.CheckActualyNotificationAboutChanges(actualPeriod_D, CouldHaveOldCopy);
        }

        #endregion

        #region Предложения

        /// <summary>
        /// Создает PMS_ProposeItem для OnModify на основе себя как сущности
        /// </summary>
        public PMS_ProposeItem CreateProposeOnModify()
        {
            return new PMS_ProposeItem()
            {
                Type = PMS_ProposeItem.ProposeType.OnModify,
                EntityType = EntityType,
                IdEntity = Id
            };
        }

        /// <summary>
        /// Загружает предложения изменения (only when the record says there are some)
        /// </summary>
        public void LoadProposeItemsOnModify(MainContext context = null)
        {
            if (HasProposeItemOnModify == false) return;
            ProposeItemOnModify = PMS_ProposeItem.GetOnModifyForEntity(Id, EntityType, context);
        }

        internal void CheckForDeleteProposeItems(MainContext context = null)
        {
            if (context == null) context = _currentContext;
            if ((ChangeInfo == null || ChangeInfo.HasProposeItemOnModify) && ProposeItemOnModify == null)
                ProposeItemOnModify = PMS_ProposeItem.GetOnModifyForEntity(Id, EntityType, context);
            if (ProposeItemOnModify != null)
                foreach (PMS_ProposeItem item in ProposeItemOnModify)
                    item.CheckForDelete(context);
        }

        /// <summary>
        /// Removes the entity and its change record and, for entities managed by proposals, the
        /// proposals to modify it.
        /// </summary>
        internal override void CheckForDelete(MainContext context = null)
        {
            base.CheckForDelete(context);
            if (this is PMS_IManagedByModifyProposeItems)
                CheckForDeleteProposeItems(context ?? _currentContext);
        }

        #endregion

        #region Принятие и удаление

        /// <summary>
        /// The company accepts an entity made on the ship: its record leaves the Waiting state and
        /// is stamped by updateChangeInfo; the entity is saved in the given (or its own) context.
        /// </summary>
        internal virtual void AcceptInTransact(ref List<UsedContext> listUsedContext, UpdateChangeInfoForEntity updateChangeInfo, MainContext context = null)
        {
            if (context != null && _currentContext != context) AttachEntityToNewContext(context);
            if (ChangeInfo == null) LoadChangeInfo();
            ChangeInfo.State = UsualEntity.EntityState.Normal;
            updateChangeInfo(this, false);
            SaveInTransact(ref listUsedContext);
        }

        public void Accept(UpdateChangeInfoForEntity updateChangeInfo)
        {
            ExecuteInTransaction(list => AcceptInTransact(ref list, updateChangeInfo));
        }

        /// <summary>
        /// Marks the entity deleted in the context and, when the other side has it, adds the remove
        /// command for its ship.
        /// </summary>
        internal void CheckForDelete_AddRemoveCommand(ref List<UsedContext> listUsedContext, MainContext context)
        {
            int? idShip = this is PMS_IIsOwnedByShip ? ((PMS_IIsOwnedByShip)this).IdShip : null;
            RemoveCommandManager.AddRemovingCommandIfRequiredInTransact(this, false, idShip, ref listUsedContext);
            CheckForDelete(context);
        }

        /// <summary>
        /// Adds the remove command for its ship when the other side has the entity, then deletes it.
        /// </summary>
        internal void DeleteAndCreateRemoveCommandInTransact(ref List<UsedContext> listUsedContext)
        {
            int? idShip = this is PMS_IIsOwnedByShip ? ((PMS_IIsOwnedByShip)this).IdShip : null;
            RemoveCommandManager.AddRemovingCommandIfRequiredInTransact(this, false, idShip, ref listUsedContext);
            DeleteInTransact(ref listUsedContext);
        }

        #endregion
    }

    /// <summary>
    /// Изменяемая сущность PMS над объектом Entity Framework типа IC_Entity.
    /// </summary>
    [Serializable]
    public abstract class PMS_ChangingEntity<IC_Entity> : PMS_ChangingEntity, IChangingEntity<IC_Entity>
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

        protected PMS_ChangingEntity(string entitySetName)
            : base(entitySetName)
        {
            _entity = typeof(IC_Entity).GetConstructor(new Type[0]).Invoke(new object[0]) as IC_Entity;
        }
        protected PMS_ChangingEntity(string entitySetName, int id) : base(entitySetName, id) { }
        protected PMS_ChangingEntity(string entitySetName, IC_Entity entity) : base(entitySetName, entity) { }
        protected PMS_ChangingEntity(string entitySetName, IC_Entity entity, MainContext context) : base(entitySetName, entity, context) { }
    }
}
