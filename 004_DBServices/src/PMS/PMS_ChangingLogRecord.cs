/*
 * Wraps an EDM log-record entity that carries a link to a change-info record, giving it typed
 * access and property-change notifications. `_entity` is a typed view over the base's
 * `_entityObj`. `Id` and `IdChangeInfo` write straight through to that entity and then raise
 * notifications. `ChangeInfo` is built lazily from the entity's navigation reference and cached in
 * a field. Subclasses choose the entity set name and one of the constructors, which hand the
 * entity, id or context on to the base.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using DBServices.UsualEntity;
using System.Linq.Expressions;
using DBServices.EDM;

namespace DBServices.PMS
{
    /// <summary>Запись в журнале действий, позволяющая отслеживать их и производить откаты</summary>
    /// <typeparam name="IC_Entity">Type of EDM entity</typeparam>
    public abstract class PMS_ChangingLogRecord<IC_Entity> : PMS_ChangingEntity, IChangingLogRecord<IC_Entity>
        where IC_Entity : EntityObject, IC_LogRecordWithChangeInfo
    {
        #region Fields
        private ChangeInfoRecord _ChangeInfo = null;
        #endregion

        /// <summary>Gets or sets the protected entity</summary>
        protected internal IC_Entity _entity
        {
            get
            {
                // The cast throws InvalidCastException if `_entityObj` holds an object of another
                // type.
                return (IC_Entity)_entityObj;
            }
            set
            {
                _entityObj = value;
            }
        }

        #region IChangingLogRecord<DIc_ChangingLogRecord> Members

        /// <summary>Id записи в журнале</summary>
        public override int Id
        {
            get { return _entity.Id; }
            set 
            {
                _entity.Id = value;
                base.RaisePropertyChanged(() => Id);
            }
        }

        /// <summary>Id записи в журнале внутренних изменений</summary>
        public override int IdChangeInfo
        {
            get { return _entity.IdChangeInfo; }
            set
            {
                _entity.IdChangeInfo = value;
                base.RaisePropertyChanged(() => IdChangeInfo);
            }
        }

        /// <summary>Запись в журнале внутренних изменений</summary>
        public override ChangeInfoRecord ChangeInfo
        {
            get
            {
                // A wrapper is created only when nothing is cached, `IdChangeInfo` is non-zero and
                // the reference is already loaded; otherwise null is returned and no query is
                // made. Once cached, the wrapper is returned as is, even if the entity's reference
                // changes later.
                if (_ChangeInfo == null && IdChangeInfo != 0 && _entity.C_ChangeInfoReference.IsLoaded) _ChangeInfo = new ChangeInfoRecord(_entity.C_ChangeInfo);
                return _ChangeInfo;
            }
            set
            {
                // Only the cached wrapper is replaced; `IdChangeInfo` on the entity is left
                // unchanged.
                _ChangeInfo = value;
                base.RaisePropertyChanged(() => ChangeInfo);
            }
        }
        #endregion  //IChangingLogRecord<DIc_ChangingLogRecord> Members


        #region IChangingEntity Members
        public override int? IDOuter
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        #endregion  //IChangingEntity Members

        protected PMS_ChangingLogRecord(string EntitySetName)
            : base(EntitySetName)
        {
            // Requires `IC_Entity` to have a public parameterless constructor; without one,
            // `GetConstructor` returns null and the `Invoke` call throws.
            this._entity = typeof(IC_Entity).GetConstructor(new Type[] { }).Invoke(new object[] { }) as IC_Entity;
        }

        protected PMS_ChangingLogRecord(string EntitySetName, int id)
            : base(EntitySetName, id)
        {
        }

        protected PMS_ChangingLogRecord(string EntitySetName, IC_Entity entity)
            : base(EntitySetName, entity)
        {
        }

        protected PMS_ChangingLogRecord(string EntitySetName, IC_Entity entity, MainContext context)
            : base(EntitySetName, entity, context)
        {
        }

        public override EntityTypeVariant EntityType
        {
            get { return EntityTypeVariant.JournalRecord; }
        }
    }
}
