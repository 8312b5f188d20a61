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
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_FileManagedByShip")]
    public partial class pms_FileManagedByShip : EntityObject, IC_FileData
    {
        private int _Id;
        private Guid _IdUniq;
        private byte[] _Data;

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
        public Guid IdUniq
        {
            get { return _IdUniq; }
            set
            {
                ReportPropertyChanging("IdUniq");
                _IdUniq = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdUniq");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public byte[] Data
        {
            get { return _Data; }
            set
            {
                ReportPropertyChanging("Data");
                _Data = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Data");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_FileInfoManagedByShip_pms_FileManagedByShip", "pms_FileInfoManagedByShip")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_FileInfoManagedByShip> pms_FileInfoManagedByShips
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_FileInfoManagedByShip>("ShipManager.FK_pms_FileInfoManagedByShip_pms_FileManagedByShip", "pms_FileInfoManagedByShip"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_FileInfoManagedByShip>("ShipManager.FK_pms_FileInfoManagedByShip_pms_FileManagedByShip", "pms_FileInfoManagedByShip", value);
            }
        }
    }
}
