/*
 * Wraps a generated entity-framework record that links a file info to an owner, exposing its Id,
 * IdFileInfo and IdOwner. Every property reads and writes the wrapped record held in the base
 * class's _entityObj field, through the typed _entity property. One constructor creates a fresh
 * record instance, the other wraps an existing one. Loading by id is not supported, and
 * GetNewMainEntityObject returns a new empty wrapper for the same entity set.
 */
using System;
using DBServices.EDM;

namespace DBServices.Files
{
    public class RefFileInfo<IC_RefFileInfoEntity> : MainEntity
        where IC_RefFileInfoEntity : System.Data.Objects.DataClasses.EntityObject, IC_RefFileInfo, new()
    {
        #region Свойства
        protected internal IC_RefFileInfoEntity _entity
        {
            get
            {
                // The direct cast throws if _entityObj holds a record of another type.
                return (IC_RefFileInfoEntity)_entityObj;
            }
            set
            {
                // The type constraint makes every IC_RefFileInfoEntity an EntityObject, so the as
                // cast only gives null when value is null.
                _entityObj = value as System.Data.Objects.DataClasses.EntityObject;
            }
        }

        public override int Id
        {
            get
            {
                return _entity.Id;
            }
            set
            {
                _entity.Id = value;
            }
        }

        public int IdFileInfo
        {
            get
            {
                return _entity.IdFileInfo;
            }
            set
            {
                _entity.IdFileInfo = value;
            }
        }

        public int IdOwner
        {
            get
            {
                return _entity.IdOwner;
            }
            set
            {
                _entity.IdOwner = value;
            }
        }
        #endregion

        #region Конструкторы
        internal RefFileInfo(string EntitySetName)
            : base(EntitySetName)
        {
            // The new() constraint on the type parameter is what allows Activator.CreateInstance
            // here.
            _entity = Activator.CreateInstance<IC_RefFileInfoEntity>();
        }
        internal RefFileInfo(string EntitySetName, IC_RefFileInfoEntity entity)
            : base(EntitySetName, entity)
        {
        }
        #endregion

        #region Методы
        protected override void createContextAndEntity(int id)
        {
            // Loading by id throws NotSupportedException, so these wrappers are only built from a
            // set name or from an existing record.
            throw new NotSupportedException();
        }

        internal override MainEntity GetNewMainEntityObject() 
        {
            // The copy keeps the entity set name but holds a new blank record, not the current
            // record's values.
            return new RefFileInfo<IC_RefFileInfoEntity>(EntitySetName);
        }
        #endregion
    }
}
