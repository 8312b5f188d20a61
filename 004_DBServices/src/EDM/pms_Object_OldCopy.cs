using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Object_OldCopy_pms_Object", "pms_Object_OldCopy", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Object_OldCopy), "pms_Object", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_Object), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_Object_OldCopy")]
    public partial class pms_Object_OldCopy : EntityObject
    {
        private int _Id;
        private int _IdObject;
        private string _Name;
        private string _Producer;
        private string _Type;
        private bool? _IsCritical;
        private bool? _IsSystem;
        private string _SerialNumber;
        private string _CatalogueNumber;
        private string _ProductionYear;

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdObject
        {
            get { return _IdObject; }
            set
            {
                ReportPropertyChanging("IdObject");
                _IdObject = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdObject");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Name
        {
            get { return _Name; }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Producer
        {
            get { return _Producer; }
            set
            {
                ReportPropertyChanging("Producer");
                _Producer = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Producer");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Type
        {
            get { return _Type; }
            set
            {
                ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Type");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public bool? IsCritical
        {
            get { return _IsCritical; }
            set
            {
                ReportPropertyChanging("IsCritical");
                _IsCritical = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsCritical");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public bool? IsSystem
        {
            get { return _IsSystem; }
            set
            {
                ReportPropertyChanging("IsSystem");
                _IsSystem = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSystem");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string SerialNumber
        {
            get { return _SerialNumber; }
            set
            {
                ReportPropertyChanging("SerialNumber");
                _SerialNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SerialNumber");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string CatalogueNumber
        {
            get { return _CatalogueNumber; }
            set
            {
                ReportPropertyChanging("CatalogueNumber");
                _CatalogueNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CatalogueNumber");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string ProductionYear
        {
            get { return _ProductionYear; }
            set
            {
                ReportPropertyChanging("ProductionYear");
                _ProductionYear = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ProductionYear");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Object_OldCopy_pms_Object", "pms_Object")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Object pms_Object
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_Object_OldCopy_pms_Object", "pms_Object").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_Object_OldCopy_pms_Object", "pms_Object").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Object> pms_ObjectReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_Object_OldCopy_pms_Object", "pms_Object"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Object>("ShipManager.FK_pms_Object_OldCopy_pms_Object", "pms_Object", value);
            }
        }
    }
}
