using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Partition_pms_ChangeInfo1", "pms_Partition", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Partition), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_Partition")]
    public partial class pms_Partition : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo, IC_TemplDBSubordinate
    {
        private int _Id;
        private string _Number;
        private string _Name;
        private int? _IDOuter;
        private int _IdChangeInfo;
        private int? _templdb_Code;
        private int? _templdb_Version;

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
        public string Number
        {
            get { return _Number; }
            set
            {
                ReportPropertyChanging("Number");
                _Number = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Number");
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IDOuter
        {
            get { return _IDOuter; }
            set
            {
                ReportPropertyChanging("IDOuter");
                _IDOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdChangeInfo
        {
            get { return _IdChangeInfo; }
            set
            {
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
            }
        }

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

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Partition_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Partition_pms_ChangeInfo1", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Partition_pms_ChangeInfo1", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Partition_pms_ChangeInfo1", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Partition_pms_ChangeInfo1", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Object_pms_Partition", "pms_Object")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Object> pms_Objects
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object>("ShipManager.FK_pms_Object_pms_Partition", "pms_Object"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object>("ShipManager.FK_pms_Object_pms_Partition", "pms_Object", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Counter_pms_Partition", "pms_Counter")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Counter> pms_Counters
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Counter>("ShipManager.FK_pms_Counter_pms_Partition", "pms_Counter"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Counter>("ShipManager.FK_pms_Counter_pms_Partition", "pms_Counter", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_User_Partition_pms_Partition", "pms_User_Partition")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_User_Partition> pms_User_Partitions
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_User_Partition>("ShipManager.FK_pms_User_Partition_pms_Partition", "pms_User_Partition"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_User_Partition>("ShipManager.FK_pms_User_Partition_pms_Partition", "pms_User_Partition", value);
            }
        }
    }
}
