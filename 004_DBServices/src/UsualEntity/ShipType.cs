/*
 * Wraps one row of the ship-type directory set "C_ShipTypes" so the program can read and rename
 * it. A new object starts from a fresh row, an existing row is loaded by id through
 * createContextAndEntity, and GetAll returns every type sorted by name, each wrapped around its
 * row.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;

namespace DBServices.UsualEntity
{
    /// <summary>
    /// Тип судна
    /// </summary>
    public class ShipType : C_Entity
    {
        internal static string EntitySetName { get { return "C_ShipTypes"; } }
        internal static string EntityName { get { return "C_ShipType"; } }

        private C_ShipType _entity
        {
            get { return (C_ShipType)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.Id; }
            set { _entity.Id = value; }
        }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        public ShipType() : base(EntitySetName) { _entity = new C_ShipType(); }
        public ShipType(int id) : base(EntitySetName, id) { }
        internal ShipType(C_ShipType entity) : base(EntitySetName, entity) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no row or more than one row has this id, so a missing id fails
            // here instead of giving an empty object.
            _entity = _context.C_ShipTypes.Single(item => item.Id == id);
        }

        internal override C_Entity GetNewC_EntityObject()
        {
            return new ShipType();
        }

        public static List<ShipType> GetAll()
        {
            using (C_Context context = CreateCurrentContext())
            {
                // The first ToList runs the sorted query while the context is still open, and the
                // wrapping then happens in memory.
                return context.C_ShipTypes.OrderBy(item => item.Name).ToList().Select(item => new ShipType(item)).ToList();
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
