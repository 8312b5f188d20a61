using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_User_Partition_pms_Partition", "pms_User_Partition", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_User_Partition), "pms_Partition", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_Partition), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_User_Partition")]
    public partial class pms_User_Partition : EntityObject
    {
        private int _Id;
        private int _IdUser;
        private int _IdPartition;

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
        public int IdUser
        {
            get { return _IdUser; }
            set
            {
                ReportPropertyChanging("IdUser");
                _IdUser = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdUser");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdPartition
        {
            get { return _IdPartition; }
            set
            {
                ReportPropertyChanging("IdPartition");
                _IdPartition = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPartition");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_User_Partition_pms_Partition", "pms_Partition")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Partition pms_Partition
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Partition>("ShipManager.FK_pms_User_Partition_pms_Partition", "pms_Partition").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Partition>("ShipManager.FK_pms_User_Partition_pms_Partition", "pms_Partition").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Partition> pms_PartitionReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Partition>("ShipManager.FK_pms_User_Partition_pms_Partition", "pms_Partition"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Partition>("ShipManager.FK_pms_User_Partition_pms_Partition", "pms_Partition", value);
            }
        }
    }
}
