/*
 * Base class for change-tracked PMS entities that adds old-copy and proposal support on top of
 * ChangingEntity. Its flags read ChangeInfo and treat a missing ChangeInfo as no changes. Optional
 * abilities are switched on by implementing the marker interfaces PMS_ICouldHaveOldCopy,
 * PMS_IRequiredAcceptByCompanyInFact and PMS_IManagedByModifyProposeItems. Proposals to modify an
 * entity are loaded on demand and deleted together with it.
 */
using System;
using System.Linq.Expressions;
using DBServices.UsualEntity;
using DBServices;
using DBServices.EDM;
using System.Collections.ObjectModel;


namespace DBServices.PMS
    {
    public abstract class PMS_ChangingEntityNew<IC_Entity> : ChangingEntity<IC_Entity>
        where IC_Entity : System.Data.Objects.DataClasses.EntityObject, IC_EntityWithChangeInfo 
    {
        /// <summary>
        /// False when no ChangeInfo is loaded, so HasChanges is also false then.
        /// </summary>
        public bool IsOldCopyNonEmpty { get { return ChangeInfo != null ? ChangeInfo.IsOldCopyNonEmpty : false; } }
        public bool HasChanges { get { return IsOldCopyNonEmpty; } }
        public bool IsTemplateEntity { get { return EntityType == EntityTypeVariant.TemplateEntity; } }
        public bool CouldHaveOldCopy { get { return this is PMS_ICouldHaveOldCopy; } }

        private PMS_IOldCopy _OldCopy;
        public PMS_IOldCopy OldCopy { get { return _OldCopy; } set { _OldCopy = value; } }

        public bool HasProposeItemOnModify { get { return ChangeInfo != null ? ChangeInfo.HasProposeItemOnModify : false; } }
        /// <summary>
        /// Only entities that need company acceptance can have a create proposal; it counts as
        /// pending while State is Waiting.
        /// </summary>
        public bool HasProposeItemOnCreate { get { return this is PMS_IRequiredAcceptByCompanyInFact ? State == UsualEntity.EntityState.Waiting : false; } }
        private ObservableCollection<PMS_ProposeItem> _ProposeItemOnModify;
        public ObservableCollection<PMS_ProposeItem> ProposeItemOnModify { get { return _ProposeItemOnModify; } set { _ProposeItemOnModify = value; } }


        protected PMS_ChangingEntityNew(string EntitySetName) : base(EntitySetName)
        {
        }
        protected PMS_ChangingEntityNew(string EntitySetName, int id) : base(EntitySetName, id)
        {
        }
        protected PMS_ChangingEntityNew(string EntitySetName, IC_Entity entity) : base(EntitySetName, entity)
        {
        }
        protected PMS_ChangingEntityNew(string EntitySetName, IC_Entity entity, MainContext context) : base(EntitySetName, entity, context)
        {
        }

        /// <summary>
        /// Загружает копию если она есть
        /// </summary>
        public void LoadCopy(int actualPeriod_D)
        {
            // Entities that do not implement PMS_ICouldHaveOldCopy never load a copy, so the cast
            // below is never null.
            if (!CouldHaveOldCopy) return;
            PMS_ICouldHaveOldCopy entity = this as  PMS_ICouldHaveOldCopy;
            // The copy is fetched once, only if none is held yet and ChangeInfo says the
            // notification is still actual for the given period.
            if (entity.OldCopy == null && ChangeInfo != null && ChangeInfo.CheckActualyNotificationOldCopy(actualPeriod_D))
               { 
                entity.OldCopy = entity.GetCurrnetOldCopy();
                RaisePropertyChanged(() => OldCopy);
            }
        }

        /// <summary>
        /// Есть ли запись об изменении. Изменения должны быть в текущем отчетном периоде
        /// </summary>
        /// <param name="actualPeriod_D">Дата расчетного периода</param>
        public virtual bool IsRequiredNotifyAboutChangesMadeByImport(int actualPeriod_D)
        {
            // Passes CouldHaveOldCopy so ChangeInfo can judge the notification differently for
            // entities that keep an old copy.
            return ChangeInfo != null && ChangeInfo.CheckActualyNotificationAboutChanges(actualPeriod_D, CouldHaveOldCopy);
        }


        /// <summary>
        /// Создает PMS_ProposeItem для OnModify на основе себя как сущности
        /// </summary>
        public PMS_ProposeItem CreateProposeOnModify()
           {
           // Builds an unsaved OnModify proposal that points at this entity through its type and
           // Id.
           return new PMS_ProposeItem()
               {
               Type = PMS_ProposeItem.ProposeType.OnModify,
               EntityType = EntityType,
               IdEntity = Id
               };
           }

        /// <summary>
        /// Загружает предложения изменения
        /// </summary>
        /// <param name="context">Контекст загрузки. Если не указан будет взят контекст текущий внутренний</param>
        public void LoadProposeItemsOnModify(MainContext context = null)
        {
            // Skips the query when ChangeInfo is missing or reports no modify proposals.
            if (HasProposeItemOnModify == false) return;
            ProposeItemOnModify = PMS_ProposeItem.GetOnModifyForEntity(Id, EntityType, context);
        }

        internal void CheckForDeleteProposeItems(MainContext context = null)
        {
            // Falls back to _context when no context is passed.
            if(context == null) context = _context;
            // Without ChangeInfo the proposals are loaded anyway, because the flag cannot be
            // checked; an already loaded list is reused.
            if ((ChangeInfo == null || ChangeInfo.HasProposeItemOnModify) && ProposeItemOnModify == null) 
                ProposeItemOnModify = PMS_ProposeItem.GetOnModifyForEntity(Id, EntityType, context);
            if (ProposeItemOnModify != null && ProposeItemOnModify.Count > 0)
            {
                foreach (PMS_ProposeItem item in ProposeItemOnModify)
                    item.CheckForDelete(context);
            }
        }

        internal virtual void CheckForDeleteWithSpecialInfo(MainContext context = null)
        {
            // Deletes the entity through the base first; its modify proposals are deleted only for
            // entities implementing PMS_IManagedByModifyProposeItems.
            base.CheckForDelete(context);
            if (this is PMS_IManagedByModifyProposeItems)
                CheckForDeleteProposeItems(context);
        }
    }
}
