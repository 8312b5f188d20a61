/*
 * Wraps one stored value of a ship characteristic, linking a ship to an entry of the property
 * directory. The typed _entity property casts the base class's _entityObj for every accessor; only
 * IdShipProperty and Value raise change notifications. PropertyName reads the name through the
 * related property object and depends on that object having been loaded with the value.
 * GetAllForShip loads a ship's values with their properties included, so PropertyName is filled
 * for the objects it returns.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DBServices.EDM;

namespace DBServices.UsualEntity
{
    /// <summary>
    /// Значение свойства судна (характеристики из справочника свойств)
    /// </summary>
    public class ShipPropertyValue : C_Entity
    {
        /// <summary>Имя набора и навигационного свойства судна (C_Ship.C_ShipPropertyValues)</summary>
        internal static string EntitySetName { get { return "C_ShipPropertyValues"; } }
        internal static string EntityName { get { return "C_ShipPropertyValue"; } }

        /// <summary>
        /// The cast assumes _entityObj holds a C_ShipPropertyValue; any other object there makes
        /// the properties throw InvalidCastException.
        /// </summary>
        private C_ShipPropertyValue _entity
        {
            get { return (C_ShipPropertyValue)_entityObj; }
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

        public int IdShipProperty
        {
            get { return _entity.IdShipProperty; }
            set { _entity.IdShipProperty = value; RaisePropertyChanged(() => IdShipProperty); }
        }

        public string Value
        {
            get { return _entity.Value; }
            set { _entity.Value = value; RaisePropertyChanged(() => Value); }
        }

        /// <summary>Имя свойства; null while the property was not loaded with the value</summary>
        public string PropertyName
        {
            // Returns null instead of triggering a load when the property reference was not
            // loaded, for example on values read by id through createContextAndEntity, which
            // includes nothing.
            get { return _entity.C_ShipPropertyReference.IsLoaded && _entity.C_ShipProperty != null ? _entity.C_ShipProperty.Name : null; }
        }

        public ShipPropertyValue() : base(EntitySetName) { _entity = new C_ShipPropertyValue(); }
        internal ShipPropertyValue(C_ShipPropertyValue entity) : base(EntitySetName, entity) { }

        protected override void createContextAndEntity(int id)
        {
            _context = CreateCurrentContext();
            // Single throws when no value has this id.
            _entity = _context.C_ShipPropertyValues.Single(item => item.Id == id);
        }

        internal override C_Entity GetNewC_EntityObject()
        {
            return new ShipPropertyValue();
        }

        /// <summary>Значения свойств судна вместе с их свойствами</summary>
        public static ObservableCollection<ShipPropertyValue> GetAllForShip(Ship ship)
        {
            using (C_Context context = CreateCurrentContext())
            {
                // A null ship throws NullReferenceException here; the id is copied to a local so
                // the query captures a plain value.
                int idShip = ship.Id;
                // The include makes PropertyName work on the result; ToList runs inside the using
                // block, so all rows are read before the context is disposed. A ship with no
                // values yields an empty collection.
                return new ObservableCollection<ShipPropertyValue>(context.C_ShipPropertyValues.Include("C_ShipProperty")
                    .Where(item => item.IdShip == idShip).ToList().Select(item => new ShipPropertyValue(item)));
            }
        }
    }
}
