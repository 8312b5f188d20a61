/*
 * Wraps the EDM C_ShipGroup entity for the C_Entity base class. The typed _entity property casts
 * the base's _entityObj, and Id and Name read and write through it. A group is either created
 * empty, built from an id, for which createContextAndEntity loads the row into a new context, or
 * wrapped around an already loaded entity. The static GetAll and HasShips each open a context that
 * is disposed when they return.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DBServices.UsualEntity
{
    #region C_ShipGroup

    /// <summary>
    /// Группа судов
    /// </summary>
    public class ShipGroup : C_Entity
    {
        /// <summary>
        /// EntitySetName is passed to every base constructor below.
        /// </summary>
        internal static string EntitySetName  { get  {       return "C_ShipGroups"; } }
        internal static string EntityName  { get  {  return "C_ShipGroup";  } }

        /// <summary>
        /// Объект сущности в базе
        /// </summary>
        private EDM.C_ShipGroup _entity
        {
            // The cast throws InvalidCastException if the base holds an object of another type.
            get { return (EDM.C_ShipGroup)_entityObj; }
            set { _entityObj = value; }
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

        public String Name
        {
            get
            {
                return _entity.Name;
            }
            set
            {
                _entity.Name = value;
            }
        }

        public ShipGroup()
            : base(EntitySetName)
        {
            _entity = new EDM.C_ShipGroup();
        }

        public ShipGroup(int id)
            : base(EntitySetName, id)
        {
        }

        internal ShipGroup(EDM.C_ShipGroup entity)
            : base(EntitySetName, entity)
        {
        }
        protected override void createContextAndEntity(int id)
        {
            // текущий контекст сущности            
            _context = CreateCurrentContext();

            try
            {
                // Single throws when no row or more than one row has this id; both cases are
                // rethrown with the runtime type name and the original as inner exception.
                _entity = _context.C_ShipGroups.Single(item => item.Id == id);
            }
            catch (Exception e)
            {
                throw new Exception("Ошибка получения экземпляра: " + GetType().Name, e);
            }
        }

        internal override C_Entity GetNewC_EntityObject()
        {
            return new ShipGroup();
        }

        //###############################
        //##    СТАТИЧЕСКИЕ МЕТОДЫ     ##
        //###############################

        /// <summary>
        /// Получить список всех сущностей
        /// </summary>
        /// <returns></returns>
        public static List<ShipGroup> GetAll()
        {
            List<ShipGroup> result = new List<ShipGroup>();

            // Entities are wrapped inside the using block, while the context is still open, in
            // Name order.
            using (EDM.C_Context ctx = CreateCurrentContext())
            {
                var categoryList = ctx.C_ShipGroups.OrderBy(p => p.Name);

                foreach (EDM.C_ShipGroup category in categoryList)
                {
                    result.Add(new ShipGroup(category));
                }
            }

            return result;
        }

        //###############################
        //##   ПОЛЬЗОВАТЕЛЬСКИЕ МЕТОДЫ   ##
        //###############################

        public Boolean HasShips()
        {
            using (EDM.C_Context ctx = CreateCurrentContext())
            {
                // Any stops at the first ship of this group, and the context is disposed before
                // the result is returned.
                return ctx.C_Ships.Where(item => item.IdShipGroup == Id).Any();
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
    #endregion

    
}
