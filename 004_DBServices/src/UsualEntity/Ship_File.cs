/*
 * Links a ship to a stored file through their two ids, one row of "C_Ship_Files" per link. The
 * parameterless constructor starts a new link row, createContextAndEntity loads one by id, and
 * GetAllForShip returns the links of one ship.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;

namespace DBServices.UsualEntity
{
    /// <summary>
    /// Файл, прикрепленный к судну
    /// </summary>
    public class Ship_File : C_Entity
    {
        internal static string EntitySetName { get { return "C_Ship_Files"; } }
        internal static string EntityName { get { return "C_Ship_File"; } }

        private C_Ship_File _entity
        {
            get { return (C_Ship_File)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.Id; }
            set { _entity.Id = value; }
        }

        public int IdShip
        {
            get { return _entity.IdShip; }
            set { _entity.IdShip = value; }
        }

        public int IdFileInfo
        {
            get { return _entity.IdFileInfo; }
            set { _entity.IdFileInfo = value; }
        }

        public Ship_File() : base(EntitySetName) { _entity = new C_Ship_File(); }
        internal Ship_File(C_Ship_File entity) : base(EntitySetName, entity) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when the id matches no row or several rows.
            _entity = _context.C_Ship_Files.Single(item => item.Id == id);
        }

        internal override C_Entity GetNewC_EntityObject()
        {
            return new Ship_File();
        }

        public static List<Ship_File> GetAllForShip(int idShip)
        {
            using (C_Context context = CreateCurrentContext())
            {
                // Gives an empty list for a ship with no files, and since no order is requested,
                // the rows come back in whatever order the database returns them. ToList runs the
                // query before the context is disposed.
                return context.C_Ship_Files.Where(item => item.IdShip == idShip).ToList().Select(item => new Ship_File(item)).ToList();
            }
        }
    }
}
