using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_FileInfo_Ship__ChangeInfoFileData", "pms_FileInfo_Ship", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_FileInfo_Ship), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_FileInfo_Ship_pms_FileLibInfo", "pms_FileInfo_Ship", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_FileInfo_Ship), "pms_FileLibInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_FileLibInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_ShipFileInfo_pms_ChangeInfo", "pms_FileInfo_Ship", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_FileInfo_Ship), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_FileInfo_Ship")]
    public partial class pms_FileInfo_Ship : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo, IC_FileInfoWithChangeInfoFileData
    {
        private int _Id;
        private int? _IdShip;
        private int _IdFileInfo;
        private int? _IDOuter;
        private int _IdChangeInfo;
        private int _IdChangeInfoFileData;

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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdShip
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
        public int IdFileInfo
        {
            get { return _IdFileInfo; }
            set
            {
                ReportPropertyChanging("IdFileInfo");
                _IdFileInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdFileInfo");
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdChangeInfoFileData
        {
            get { return _IdChangeInfoFileData; }
            set
            {
                ReportPropertyChanging("IdChangeInfoFileData");
                _IdChangeInfoFileData = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfoFileData");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_ShipFileInfo_pms_ChangeInfo", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_ShipFileInfo_pms_ChangeInfo", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_ShipFileInfo_pms_ChangeInfo", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_ShipFileInfo_pms_ChangeInfo", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_ShipFileInfo_pms_ChangeInfo", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_FileInfo_Ship__ChangeInfoFileData", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfoFileData
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileInfo_Ship__ChangeInfoFileData", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileInfo_Ship__ChangeInfoFileData", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoFileDataReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileInfo_Ship__ChangeInfoFileData", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileInfo_Ship__ChangeInfoFileData", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_FileInfo_Ship_pms_FileLibInfo", "pms_FileLibInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_FileLibInfo pms_FileLibInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_FileInfo_Ship_pms_FileLibInfo", "pms_FileLibInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_FileInfo_Ship_pms_FileLibInfo", "pms_FileLibInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_FileLibInfo> pms_FileLibInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_FileInfo_Ship_pms_FileLibInfo", "pms_FileLibInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_FileInfo_Ship_pms_FileLibInfo", "pms_FileLibInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Job_File_pms_FileInfo_Ship", "pms_Job_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Job_File> pms_Job_Files
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Job_File>("ShipManager.FK_pms_Job_File_pms_FileInfo_Ship", "pms_Job_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Job_File>("ShipManager.FK_pms_Job_File_pms_FileInfo_Ship", "pms_Job_File", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Object_File_pms_FileInfo_Ship", "pms_Object_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Object_File> pms_Object_Files
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object_File>("ShipManager.FK_pms_Object_File_pms_FileInfo_Ship", "pms_Object_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object_File>("ShipManager.FK_pms_Object_File_pms_FileInfo_Ship", "pms_Object_File", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Spare_File_pms_FileInfo_Ship", "pms_Spare_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Spare_File> pms_Spare_Files
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Spare_File>("ShipManager.FK_pms_Spare_File_pms_FileInfo_Ship", "pms_Spare_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Spare_File>("ShipManager.FK_pms_Spare_File_pms_FileInfo_Ship", "pms_Spare_File", value);
            }
        }
    }
}
