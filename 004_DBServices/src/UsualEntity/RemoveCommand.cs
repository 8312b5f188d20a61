using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices.EDM;

namespace DBServices.UsualEntity
{
    /// <summary>
    /// Команда удаления сущности для другой стороны: какая сущность (тип, Id на этой стороне и на
    /// другой), для какого судна, когда, и не является ли она отказом от предложения.
    /// </summary>
    public class RemoveCommand : C_Entity
    {
        internal static string EntitySetName { get { return "C_RemoveCommands"; } }
        internal static string EntityName { get { return "C_RemoveCommand"; } }

        private C_RemoveCommand _entity
        {
            get { return (C_RemoveCommand)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.Id; }
            set { _entity.Id = value; }
        }

        public int? IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; }
        }

        public EntityTypeVariant EntityType
        {
            get { return (EntityTypeVariant)_entity.EntityType; }
            set { _entity.EntityType = (int)value; }
        }

        /// <summary>Id сущности на этой стороне</summary>
        public int? IdEntity
        {
            get { return _entity.IdEntity; }
            set { _entity.IdEntity = value; }
        }

        /// <summary>Id сущности на другой стороне</summary>
        public int? IDEntityOuter
        {
            get { return _entity.IDEntityOuter; }
            set { _entity.IDEntityOuter = value; }
        }

        public DateTime CommandDate
        {
            get { return _entity.CommandDate; }
            set { _entity.CommandDate = value; }
        }

        /// <summary>Отказ от предложения (сущность, созданная другой стороной, не принята)</summary>
        public bool IsReject
        {
            get { return _entity.IsReject; }
            set { _entity.IsReject = value; }
        }

        public ProgramVersion ProgramVersion
        {
            get { return new ProgramVersion(_entity.ProgramVersion_1, _entity.ProgramVersion_2, _entity.ProgramVersion_3); }
            set
            {
                List<int> numbers = value != null ? value.Numbers : new List<int>();
                _entity.ProgramVersion_1 = numbers.Count > 0 ? numbers[0] : 0;
                _entity.ProgramVersion_2 = numbers.Count > 1 ? numbers[1] : 0;
                _entity.ProgramVersion_3 = numbers.Count > 2 ? numbers[2] : 0;
            }
        }

        public RemoveCommand() : base(EntitySetName) { _entity = new C_RemoveCommand(); }
        internal RemoveCommand(C_RemoveCommand entity) : base(EntitySetName, entity) { }

        internal override C_Entity GetNewC_EntityObject()
        {
            return new RemoveCommand();
        }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            _entity = _context.C_RemoveCommands.Single(item => item.Id == id);
        }
    }

    /// <summary>
    /// Создание команд удаления для сущностей, которые другая сторона уже получала.
    /// </summary>
    public static partial class RemoveCommandManager
    {
        /// <summary>
        /// The command of the entity for the ship (null: the company), stamped with this program's
        /// version; it is not stored here.
        /// </summary>
        public static RemoveCommand CreateRemovingCommandForEntity(IChangingEntity entity, int? idShip, bool isReject, DateTime cmdDate)
        {
            return new RemoveCommand
            {
                EntityType = entity.EntityType,
                IdEntity = entity.Id,
                IDEntityOuter = entity.IDOuter,
                IdShip = idShip,
                IsReject = isReject,
                CommandDate = cmdDate,
                ProgramVersion = AppManager.CommonInfo.Version
            };
        }

        /// <summary>
        /// A command is required only when the other side has the entity: it was exported from
        /// here or came from there.
        /// </summary>
        internal static bool IsRemovingCommandRequired(ChangingEntity entity)
        {
            if (entity.ChangeInfo == null && entity.IdChangeInfo != 0) entity.LoadChangeInfo();
            return entity.HasBeenExportedOrImported;
        }

        public static void AddRemovingCommandIfRequiredInTransact<ChEntity>(ChEntity entity, bool isReject, int? idShip, ref List<UsedContext> listUsedContext)
            where ChEntity : ChangingEntity
        {
            if (!IsRemovingCommandRequired(entity)) return;
            CreateRemovingCommandForEntity(entity, idShip, isReject, DateTime.Now).AddInTransact(ref listUsedContext);
        }

        public static void AddRemoveCommandListInTransact(List<RemoveCommand> commands, ref List<UsedContext> listUsedContext)
        {
            if (commands == null) return;
            foreach (RemoveCommand command in commands)
                command.AddInTransact(ref listUsedContext);
        }
    }
}
