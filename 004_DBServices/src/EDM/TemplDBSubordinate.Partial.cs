/*
 * Gives four entity classes two extra nullable integer columns, templdb_Code and templdb_Version,
 * and marks each class as IC_TemplDBSubordinate. Every property keeps its value in a private field
 * and wraps each write in ReportPropertyChanging and ReportPropertyChanged, so the Entity
 * Framework change tracker learns of it. The attributes map each one as a nullable, non-key scalar
 * of the model and let the data-contract serializer carry it. The four classes repeat one pattern,
 * so a change to one belongs in all four.
 */
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace DBServices.EDM
{
    // Entities of the template database carry the code and version of their record there.

    public partial class pms_CounterType : IC_TemplDBSubordinate
    {
        /// <summary>
        /// Null until assigned, so a new entity holds no template code.
        /// </summary>
        private int? _templdb_Code;

        /// <summary>
        /// The scalar is matched to the model by its property name, so renaming the property breaks
        /// the mapping.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? templdb_Code
        {
            get { return _templdb_Code; }
            // There is no equality check here: writing the value already held still raises both
            // notifications.
            set
            {
                ReportPropertyChanging("templdb_Code");
                // For a nullable int SetValidValue hands back the value as given, null included.
                _templdb_Code = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("templdb_Code");
            }
        }

        private int? _templdb_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? templdb_Version
        {
            get { return _templdb_Version; }
            set
            {
                ReportPropertyChanging("templdb_Version");
                // The Changing call must come before the store and the Changed call after it,
                // because the tracker expects them paired in that order.
                _templdb_Version = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("templdb_Version");
            }
        }
    }

    public partial class pms_JobType : IC_TemplDBSubordinate
    {
        private int? _templdb_Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? templdb_Code
        {
            get { return _templdb_Code; }
            set
            {
                ReportPropertyChanging("templdb_Code");
                _templdb_Code = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("templdb_Code");
            }
        }

        private int? _templdb_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? templdb_Version
        {
            get { return _templdb_Version; }
            set
            {
                // This is the same pattern as pms_CounterType. templdb_Code and templdb_Version
                // are set independently, so one may be null while the other holds a value.
                ReportPropertyChanging("templdb_Version");
                _templdb_Version = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("templdb_Version");
            }
        }
    }

    public partial class pms_Template : IC_TemplDBSubordinate
    {
        private int? _templdb_Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? templdb_Code
        {
            get { return _templdb_Code; }
            set
            {
                ReportPropertyChanging("templdb_Code");
                _templdb_Code = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("templdb_Code");
            }
        }

        private int? _templdb_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? templdb_Version
        {
            get { return _templdb_Version; }
            set
            {
                ReportPropertyChanging("templdb_Version");
                _templdb_Version = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("templdb_Version");
            }
        }
    }

    public partial class pms_TObject : IC_TemplDBSubordinate
    {
        /// <summary>
        /// pms_TObject gets the same pair. Each class keeps its own fields, so no state is shared
        /// between the four.
        /// </summary>
        private int? _templdb_Code;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? templdb_Code
        {
            get { return _templdb_Code; }
            set
            {
                ReportPropertyChanging("templdb_Code");
                _templdb_Code = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("templdb_Code");
            }
        }

        private int? _templdb_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? templdb_Version
        {
            get { return _templdb_Version; }
            set
            {
                ReportPropertyChanging("templdb_Version");
                _templdb_Version = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("templdb_Version");
            }
        }
    }
}
