/*
 * Data holder for an object that can form a tree: each instance has a list of SubObjects of the
 * same type and also records partition and parent ids. It extends DualChanged. The properties only
 * store and return fields, so the code that fills them must keep the tree and the id fields
 * consistent.
 */
using System.Collections.Generic;

namespace ImportExport.SerializableEntities
{

    public class SerializableObject : DualChanged
    {

        #region Variables

        /// <summary>
        /// Each relation is kept as a pair, a plain id and an Outer id, and all four are nullable
        /// so either one may be missing.
        /// </summary>
        int? _IdPartition;
        int? _IdPartitionOuter;

        /// <summary>
        /// A null parent id is possible for any object. Nothing here checks that it matches the
        /// object that actually holds this one in its SubObjects list.
        /// </summary>
        int? _IdParent;
        int? _IdParentOuter;

        string _Name;
        string _Producer;
        string _Type;
        string _SerialNumber;

        /// <summary>
        /// Nullable flags give three states, so unknown is kept separate from false.
        /// </summary>
        bool? _IsCritical;
        bool? _IsSystem;

        /// <summary>
        /// Stored as text, so no numeric range or format is enforced.
        /// </summary>
        string _ProductionYear;
        string _CatalogueNumber;

        /// <summary>
        /// Recursive child list. It is null until assigned, so code walking the tree must handle
        /// null as well as an empty list.
        /// </summary>
        List<SerializableObject> _SubObjects;

        #endregion

        #region Properties

        public int? IdPartition
        {
            set
            {
                _IdPartition = value;
            }
            get
            {
                return _IdPartition;
            }
        }

        public int? IdPartitionOuter
        {
            set
            {
                _IdPartitionOuter = value;
            }
            get
            {
                return _IdPartitionOuter;
            }
        }

        public int? IdParent
        {
            set
            {
                _IdParent = value;
            }
            get
            {
                return _IdParent;
            }
        }

        public int? IdParentOuter
        {
            set
            {
                _IdParentOuter = value;
            }
            get
            {
                return _IdParentOuter;
            }
        }

        public string Name
        {
            set
            {
                _Name = value;
            }
            get
            {
                return _Name;
            }
        }

        public string Producer
        {
            set
            {
                _Producer = value;
            }
            get
            {
                return _Producer;
            }
        }

        public string Type
        {
            set
            {
                _Type = value;
            }
            get
            {
                return _Type;
            }
        }

        public string SerialNumber
        {
            set
            {
                _SerialNumber = value;
            }
            get
            {
                return _SerialNumber;
            }
        }

        public bool? IsCritical
        {
            set
            {
                _IsCritical = value;
            }
            get
            {
                return _IsCritical;
            }
        }               public bool? IsSystem
        {
            set
            {
                _IsSystem = value;
            }
            get
            {
                return _IsSystem;
            }
        }

        public string ProductionYear
        {
            set
            {
                _ProductionYear = value;
            }
            get
            {
                return _ProductionYear;
            }
        }

        public string CatalogueNumber
        {
            set
            {
                _CatalogueNumber = value;
            }
            get
            {
                return _CatalogueNumber;
            }
        }

        /// <summary>
        /// Returns the assigned list instance itself, so changes made through it show up in this
        /// object.
        /// </summary>
        public List<SerializableObject> SubObjects
        {
            set
            {
                _SubObjects = value;
            }
            get
            {

                return _SubObjects;
            }
        }

        #endregion
    }
}
