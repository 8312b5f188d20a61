using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("UsualEntity", "FK__ShipPropertyValue__Ship", "C_Ship", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_Ship), "C_ShipPropertyValue", RelationshipMultiplicity.Many, typeof(DBServices.EDM.C_ShipPropertyValue), true)]
[assembly: EdmRelationshipAttribute("UsualEntity", "FK__ShipPropertyValue__ShipProperty", "C_ShipPropertyValue", RelationshipMultiplicity.Many, typeof(DBServices.EDM.C_ShipPropertyValue), "C_ShipProperty", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ShipProperty), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "UsualEntity", Name = "C_ShipPropertyValue")]
    public partial class C_ShipPropertyValue : EntityObject
    {
        private int _Id;
        private int _IdShip;
        private int _IdShipProperty;
        private string _Value;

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
        public int IdShip
        {
            get { return _IdShip; }
            set
            {
                ReportPropertyChanging("IdShip");
                _IdShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShip");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdShipProperty
        {
            get { return _IdShipProperty; }
            set
            {
                ReportPropertyChanging("IdShipProperty");
                _IdShipProperty = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShipProperty");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Value
        {
            get { return _Value; }
            set
            {
                ReportPropertyChanging("Value");
                _Value = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Value");
            }
        }

        [EdmRelationshipNavigationProperty("UsualEntity", "FK__ShipPropertyValue__ShipProperty", "C_ShipProperty")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ShipProperty C_ShipProperty
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ShipProperty>("UsualEntity.FK__ShipPropertyValue__ShipProperty", "C_ShipProperty").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ShipProperty>("UsualEntity.FK__ShipPropertyValue__ShipProperty", "C_ShipProperty").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ShipProperty> C_ShipPropertyReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ShipProperty>("UsualEntity.FK__ShipPropertyValue__ShipProperty", "C_ShipProperty"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ShipProperty>("UsualEntity.FK__ShipPropertyValue__ShipProperty", "C_ShipProperty", value);
            }
        }

        [EdmRelationshipNavigationProperty("UsualEntity", "FK__ShipPropertyValue__Ship", "C_Ship")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_Ship C_Ship
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Ship>("UsualEntity.FK__ShipPropertyValue__Ship", "C_Ship").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Ship>("UsualEntity.FK__ShipPropertyValue__Ship", "C_Ship").Value = value; }
        }
    }
}
