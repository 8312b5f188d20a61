using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Job_File_pms_ChangeInfo1", "pms_Job_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Job_File), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Job_File_pms_FileInfo_Ship", "pms_FileInfo_Ship", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_FileInfo_Ship), "pms_Job_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Job_File), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Job_File_pms_Job", "pms_Job_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Job_File), "pms_Job", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_Job), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Job_File_pms_TJob_File", "pms_TJob_File", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_TJob_File), "pms_Job_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Job_File), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_Job_File")]
    public partial class pms_Job_File : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int _IdJob;
        private int _IdShipFileInfo;
        private int? _IdTJob_File;
        private int? _IDOuter;
        private int _IdChangeInfo;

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
        public int IdJob
        {
            get { return _IdJob; }
            set
            {
                ReportPropertyChanging("IdJob");
                _IdJob = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJob");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdShipFileInfo
        {
            get { return _IdShipFileInfo; }
            set
            {
                ReportPropertyChanging("IdShipFileInfo");
                _IdShipFileInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShipFileInfo");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdTJob_File
        {
            get { return _IdTJob_File; }
            set
            {
                ReportPropertyChanging("IdTJob_File");
                _IdTJob_File = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdTJob_File");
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

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Job_File_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Job_File_pms_ChangeInfo1", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Job_File_pms_ChangeInfo1", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Job_File_pms_ChangeInfo1", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Job_File_pms_ChangeInfo1", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Job_File_pms_Job", "pms_Job")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Job pms_Job
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_Job_File_pms_Job", "pms_Job").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_Job_File_pms_Job", "pms_Job").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Job> pms_JobReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_Job_File_pms_Job", "pms_Job"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Job>("ShipManager.FK_pms_Job_File_pms_Job", "pms_Job", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Job_File_pms_TJob_File", "pms_TJob_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_TJob_File pms_TJob_File
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TJob_File>("ShipManager.FK_pms_Job_File_pms_TJob_File", "pms_TJob_File").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TJob_File>("ShipManager.FK_pms_Job_File_pms_TJob_File", "pms_TJob_File").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_TJob_File> pms_TJob_FileReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TJob_File>("ShipManager.FK_pms_Job_File_pms_TJob_File", "pms_TJob_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_TJob_File>("ShipManager.FK_pms_Job_File_pms_TJob_File", "pms_TJob_File", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Job_File_pms_FileInfo_Ship", "pms_FileInfo_Ship")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_FileInfo_Ship pms_FileInfo_Ship
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo_Ship>("ShipManager.FK_pms_Job_File_pms_FileInfo_Ship", "pms_FileInfo_Ship").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo_Ship>("ShipManager.FK_pms_Job_File_pms_FileInfo_Ship", "pms_FileInfo_Ship").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_FileInfo_Ship> pms_FileInfo_ShipReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo_Ship>("ShipManager.FK_pms_Job_File_pms_FileInfo_Ship", "pms_FileInfo_Ship"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_FileInfo_Ship>("ShipManager.FK_pms_Job_File_pms_FileInfo_Ship", "pms_FileInfo_Ship", value);
            }
        }
    }
}
