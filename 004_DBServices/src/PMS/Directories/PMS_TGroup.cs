/*
 * Wraps a pms_TGroup row, a named group of templates. It derives from MainEntity, so it has no
 * change-info record. The Id and Name properties read and write the row held in the base field.
 * GetAll lists groups by name, and HasTemplates checks whether any template points to the group.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;

namespace DBServices.PMS
{
    /// <summary>
    /// Группа образцов (шаблонов)
    /// </summary>
    public class PMS_TGroup : MainEntity
    {
        internal static string EntitySetName { get { return "pms_TGroups"; } }
        internal static string EntityName { get { return "pms_TGroup"; } }

        private pms_TGroup _entity
        {
            // Gives a typed view of the untyped base field. The cast fails if the field holds
            // another entity type.
            get { return (pms_TGroup)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.Id; }
            // Id is mapped straight to the row because the base class declares it abstract.
            set { _entity.Id = value; }
        }

        public string Name
        {
            get { return _entity.Name; }
            set { _entity.Name = value; RaisePropertyChanged(() => Name); }
        }

        /// <summary>
        /// Only this constructor creates an empty row. The other constructors receive the row from
        /// the base class or from the caller.
        /// </summary>
        public PMS_TGroup() : base(EntitySetName) { _entity = new pms_TGroup(); }
        public PMS_TGroup(int id) : base(EntitySetName, id) { }
        internal PMS_TGroup(pms_TGroup entity) : base(EntitySetName, entity) { }
        internal PMS_TGroup(pms_TGroup entity, MainContext context) : base(EntitySetName, entity, context, true) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Unlike the directories, no change-info record is included, because this entity has
            // none.
            _entity = _context.pms_TGroups.Single(item => item.Id == id);
        }

        internal override MainEntity GetNewMainEntityObject()
        {
            return new PMS_TGroup();
        }

        public static List<PMS_TGroup> GetAll()
        {
            using (MainContext context = CreateCurrentContext())
            {
                return context.pms_TGroups.OrderBy(item => item.Name).ToList().Select(item => new PMS_TGroup(item)).ToList();
            }
        }

        /// <summary>Есть ли образцы в группе</summary>
        public bool HasTemplates()
        {
            using (MainContext context = CreateCurrentContext())
            {
                int id = Id;
                // True as soon as one template references the group's id.
                return context.pms_Templates.Any(item => item.IdTGroup == id);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
