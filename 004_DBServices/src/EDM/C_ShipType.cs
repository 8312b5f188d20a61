using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "UsualEntity", Name = "C_ShipType")]
    public partial class C_ShipType : EntityObject
    {
        private int _Id;
        private string _Name;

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
        public string Name
        {
            get { return _Name; }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }

        [EdmRelationshipNavigationProperty("UsualEntity", "FK__Ship__ShipType", "C_Ship")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<C_Ship> C_Ships
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_Ship>("UsualEntity.FK__Ship__ShipType", "C_Ship"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_Ship>("UsualEntity.FK__Ship__ShipType", "C_Ship", value);
            }
        }
    }
}
