using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.Objects.SqlClient;

using DBServices;
using DBServices.EDM;
using DBServices.UsualEntity;
using DBServices.Files;

namespace DBServices
{
    public abstract class ChangingEntityLogRecord<IC_Entity> : ChangingEntity, IChangingLogRecord<IC_Entity>
        where IC_Entity : EntityObject, IC_LogRecordWithChangeInfo
    {
        private ChangeInfoRecord _ChangeInfo;

        #region Свойства компонентов Entity

        /// <summary>
        /// Приведенный к интерфейсу объект компонента Entity Framewok.
        /// </summary>
        protected internal IC_Entity _entity
        {
            get
            {
                // The base class keeps the untyped object. If it is not an IC_Entity, this cast
                // yields null.
                return _entityObj as IC_Entity;
            }
            set
            {
                _entityObj = value;
            }
        }

        #region ChangeInfo

        public override int Id
        {
            get
            {
                return _entity.Id;
            }
            set
            {
                _entity.Id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        public override int IdChangeInfo
        {
            get
            {
                return _entity.IdChangeInfo;
            }
            set
            {
                _entity.IdChangeInfo = value;
                RaisePropertyChanged(() => IdChangeInfo);
            }
        }

        /// <summary>
        /// Связанный с этой сущностью объект ChangeInfo.
        /// </summary>
        public override ChangeInfoRecord ChangeInfo
        {
            get
            {
                // ChangeInfo is built lazily and only when the reference was loaded (for example
                // by Include in the id constructor). Otherwise it stays null rather than
                // triggering a lazy load.
                if (_ChangeInfo == null && IdChangeInfo != 0 && _entity.C_ChangeInfoReference.IsLoaded)
                    _ChangeInfo = new ChangeInfoRecord(_entity.C_ChangeInfo);

                return _ChangeInfo;
            }
            set
            {
                _ChangeInfo = value;
                RaisePropertyChanged(() => ChangeInfo);
            }
        }

        #endregion

        /// <summary>
        /// Журнальная запись не имеет ID на другой стороне: всегда null, присваивание не сохраняется.
        /// </summary>
        public override int? IDOuter
        {
            get { return null; }
            set { }
        }

        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор для создания нового объекта.
        /// </summary>
        protected ChangingEntityLogRecord(string EntitySetName)
            : base(EntitySetName)
        {
            // A new log record needs its own entity instance. The parameterless constructor is
            // invoked by reflection because the generic constraint does not include new().
            _entity =
                (typeof(IC_Entity).GetConstructor(new Type[0])).Invoke(new object[0]) as IC_Entity;
        }

        /// <summary>
        /// Конструктор для использования в случае получения уже сохраненного объекта по его Id.
        /// </summary>
        protected ChangingEntityLogRecord(string EntitySetName, int id)
            : base(EntitySetName, id)
        {
        }

        /// <summary>
        /// Конструктор для внутреннего использования классом ChEntityList.
        /// </summary>
        /// <param name="entity">Объект сущности, которым управляет этот класс в дальнейшем</param>
        protected ChangingEntityLogRecord(string EntitySetName, IC_Entity entity)
            : base(EntitySetName, entity)
        {
        }

        /// <summary>
        /// Конструктор для внутреннего использования классом ChEntityList.
        /// </summary>
        /// <param name="entity">Объект сущности, которым управляет этот класс в дальнейшем</param>
        /// <param name="context">Существующий контекст, в котором получен entity</param>
        protected ChangingEntityLogRecord(string EntitySetName, IC_Entity entity, MainContext context)
            : base(EntitySetName, entity, context)
        {
        }

        #endregion
    }
}
