/*
 * A ship's proposal refers to its target by the pair EntityType and IdEntity, not by a foreign
 * key, so one table can hold proposals for any kind of entity. The row is kept in the base's
 * untyped _entityObj and is reached through the private typed _entity property.
 * GetOnModifyForEntity reads the modify proposals for one entity in date order and wraps each one
 * in the context that ran the query.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using DBServices.EDM;

namespace DBServices.PMS
{
    /// <summary>
    /// Предложение судна компании: создать сущность (OnCreate) или изменить её (OnModify).
    /// </summary>
    public class PMS_ProposeItem : MainEntity
    {
        /// <summary>
        /// Stored as the int column Type; 0 and 1 are the values the query in GetOnModifyForEntity
        /// compares against.
        /// </summary>
        public enum ProposeType
        {
            OnCreate = 0,
            OnModify = 1
        }

        internal static string EntitySetName { get { return "pms_ProposeItems"; } }
        internal static string EntityName { get { return "pms_ProposeItem"; } }

        private pms_ProposeItem _entity
        {
            // Casts the base's object, so it throws InvalidCastException if a row of any other
            // type were stored there.
            get { return (pms_ProposeItem)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.Id; }
            set { _entity.Id = value; }
        }

        public ProposeType Type
        {
            get { return (ProposeType)_entity.Type; }
            set { _entity.Type = (int)value; RaisePropertyChanged(() => Type); }
        }

        public EntityTypeVariant EntityType
        {
            get { return (EntityTypeVariant)_entity.EntityType; }
            set { _entity.EntityType = (int)value; RaisePropertyChanged(() => EntityType); }
        }

        public int IdEntity
        {
            get { return _entity.IdEntity; }
            set { _entity.IdEntity = value; RaisePropertyChanged(() => IdEntity); }
        }

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; RaisePropertyChanged(() => IdShip); }
        }

        public DateTime Date
        {
            get { return _entity.Date; }
            set { _entity.Date = value; RaisePropertyChanged(() => Date); }
        }

        public string Note
        {
            get { return _entity.Note; }
            set { _entity.Note = value; RaisePropertyChanged(() => Note); }
        }

        /// <summary>
        /// A new proposal is dated with the local current time until it is set otherwise.
        /// </summary>
        public PMS_ProposeItem() : base(EntitySetName) { _entity = new pms_ProposeItem { Date = DateTime.Now }; }
        internal PMS_ProposeItem(pms_ProposeItem entity, MainContext context) : base(EntitySetName, entity, context, true) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no proposal has this id.
            _entity = _context.pms_ProposeItems.Single(item => item.Id == id);
        }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new PMS_ProposeItem();
        }

        /// <summary>
        /// The proposals to modify the entity, loaded in the given context (a new one when null).
        /// </summary>
        public static ObservableCollection<PMS_ProposeItem> GetOnModifyForEntity(int idEntity, EntityTypeVariant entityType, MainContext context = null)
        {
            // A context created here is not disposed by this method; the returned items keep using
            // it.
            if (context == null) context = CreateCurrentContext();
            // The enum values are copied into int locals so the query compares plain int columns.
            int type = (int)ProposeType.OnModify, variant = (int)entityType;
            // Filtering and ordering by Date run in the database. ToList materializes the rows
            // first, because the wrapper's constructor can't be translated into the query.
            return new ObservableCollection<PMS_ProposeItem>(context.pms_ProposeItems
                .Where(item => item.IdEntity == idEntity && item.EntityType == variant && item.Type == type)
                .OrderBy(item => item.Date).ToList().Select(item => new PMS_ProposeItem(item, context)));
        }
    }
}
