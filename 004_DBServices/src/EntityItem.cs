/*
 * Wraps either a database entity or a special (number, name) pair as one list item, so callers
 * read an id, a display name and a kind the same way for both.
 */
using System;
using System.Collections.Generic;

namespace DBServices
{
    public class EntityItem<EntityType> where EntityType : dbEntity
    {
        private EntityType _entity;
        
        private KeyValuePair<int, string> _specialItem;

        /// <summary>
        /// Uses the entity's Id when an entity is held, otherwise the key of the special pair; if
        /// neither was given, the default pair yields 0.
        /// </summary>
        public int IdItem { get { return _entity != null ? _entity.Id : _specialItem.Key; } }
        public string NameItem
        {
            get
            {

                return _entity == null ? _specialItem.Value : _entity.ToString();
            }
        }
        public TypeItem Type
        {
            get
            {
                // An entity whose Id equals the integer value of TypeItem.None or TypeItem.All is
                // reported as that kind, not Specific.
                switch ((TypeItem)IdItem)
                {
                    case TypeItem.None:
                        return TypeItem.None;
                    case TypeItem.All:
                        return TypeItem.All;
                    default:
                        return TypeItem.Specific;
                }
            }
        }
        public EntityType Entity { get { return _entity; } }

        
        public EntityItem(EntityType entity)
        {
            _entity = entity;
        }

        /// <summary>
        /// Leaves _entity null, so IdItem and NameItem are taken from this pair.
        /// </summary>
        public EntityItem(KeyValuePair<int, string> specialItem) 
        {
            _specialItem = specialItem;
        }

        /// <summary>
        /// Stores the enum value as the pair's key, so Type later maps it back to the same
        /// TypeItem.
        /// </summary>
        public EntityItem(TypeItem type, string name)
        {
            _specialItem = new KeyValuePair<int, string>((int)type, name);

        }
        public override string ToString()
        {
            return NameItem;
        }
    }
}
