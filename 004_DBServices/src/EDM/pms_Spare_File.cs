using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Spare_File_pms_CatalogueSpare_File", "pms_Spare_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Spare_File), "pms_SpareLib_File", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_SpareLib_File), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Spare_File_pms_ChangeInfo1", "pms_Spare_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Spare_File), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Spare_File_pms_FileInfo_Ship", "pms_Spare_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Spare_File), "pms_FileInfo_Ship", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_FileInfo_Ship), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Spare_File_pms_Spare_Ship", "pms_Spare_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Spare_File), "pms_Spare_Ship", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_Spare_Ship), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_Spare_File")]
    public partial class pms_Spare_File : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int _IdSpare;
        private int _IdShipFileInfo;
        private int? _IdSpareLib_File;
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
        public int IdSpare
        {
            get { return _IdSpare; }
            set
            {
                ReportPropertyChanging("IdSpare");
                _IdSpare = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSpare");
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
        public int? IdSpareLib_File
        {
            get { return _IdSpareLib_File; }
            set
            {
                ReportPropertyChanging("IdSpareLib_File");
                _IdSpareLib_File = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSpareLib_File");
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

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Spare_File_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Spare_File_pms_ChangeInfo1", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Spare_File_pms_ChangeInfo1", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Spare_File_pms_ChangeInfo1", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Spare_File_pms_ChangeInfo1", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Spare_File_pms_Spare_Ship", "pms_Spare_Ship")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Spare_Ship pms_Spare_Ship
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_Spare_File_pms_Spare_Ship", "pms_Spare_Ship").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_Spare_File_pms_Spare_Ship", "pms_Spare_Ship").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Spare_Ship> pms_Spare_ShipReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_Spare_File_pms_Spare_Ship", "pms_Spare_Ship"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_Spare_File_pms_Spare_Ship", "pms_Spare_Ship", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Spare_File_pms_CatalogueSpare_File", "pms_SpareLib_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_SpareLib_File pms_SpareLib_File
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib_File>("ShipManager.FK_pms_Spare_File_pms_CatalogueSpare_File", "pms_SpareLib_File").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib_File>("ShipManager.FK_pms_Spare_File_pms_CatalogueSpare_File", "pms_SpareLib_File").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_SpareLib_File> pms_SpareLib_FileReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib_File>("ShipManager.FK_pms_Spare_File_pms_CatalogueSpare_File", "pms_SpareLib_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_SpareLib_File>("ShipManager.FK_pms_Spare_File_pms_CatalogueSpare_File", "pms_SpareLib_File", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Spare_File_pms_FileInfo_Ship", "pms_FileInfo_Ship")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_FileInfo_Ship pms_FileInfo_Ship
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo_Ship>("ShipManager.FK_pms_Spare_File_pms_FileInfo_Ship", "pms_FileInfo_Ship").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo_Ship>("ShipManager.FK_pms_Spare_File_pms_FileInfo_Ship", "pms_FileInfo_Ship").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_FileInfo_Ship> pms_FileInfo_ShipReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo_Ship>("ShipManager.FK_pms_Spare_File_pms_FileInfo_Ship", "pms_FileInfo_Ship"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_FileInfo_Ship>("ShipManager.FK_pms_Spare_File_pms_FileInfo_Ship", "pms_FileInfo_Ship", value);
            }
        }
    }
}
