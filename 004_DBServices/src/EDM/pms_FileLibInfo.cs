using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_FileLibInfo__ChangeInfo", "pms_FileLibInfo", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_FileLibInfo), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_FileLibInfo__ChangeInfoFileData", "pms_FileLibInfo", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_FileLibInfo), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_FileLibInfo_pms_FileLib", "pms_FileLibInfo", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_FileLibInfo), "pms_FileLib", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_FileLib), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_FileLibInfo")]
    public partial class pms_FileLibInfo : EntityObject, IC_FileInfoWithChangeInfo, IC_LogRecordWithChangeInfo, IC_FileInfo, IC_FileInfoWithChangeInfoFileData
    {
        private int _Id;
        private string _FileName;
        private string _Description;
        private int? _FileSize;
        private string _FileExtension;
        private int _IdFile;
        private int _IdChangeInfo;
        private int _IdChangeInfoFileData;
        private int? _IDLib;
        private string _Ref1C;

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
        public string FileName
        {
            get { return _FileName; }
            set
            {
                ReportPropertyChanging("FileName");
                _FileName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FileName");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Description
        {
            get { return _Description; }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? FileSize
        {
            get { return _FileSize; }
            set
            {
                ReportPropertyChanging("FileSize");
                _FileSize = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FileSize");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string FileExtension
        {
            get { return _FileExtension; }
            set
            {
                ReportPropertyChanging("FileExtension");
                _FileExtension = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FileExtension");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdFile
        {
            get { return _IdFile; }
            set
            {
                ReportPropertyChanging("IdFile");
                _IdFile = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdFile");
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IDLib
        {
            get { return _IDLib; }
            set
            {
                ReportPropertyChanging("IDLib");
                _IDLib = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDLib");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Ref1C
        {
            get { return _Ref1C; }
            set
            {
                ReportPropertyChanging("Ref1C");
                _Ref1C = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Ref1C");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_FileLibInfo__ChangeInfo", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileLibInfo__ChangeInfo", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileLibInfo__ChangeInfo", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileLibInfo__ChangeInfo", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileLibInfo__ChangeInfo", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_FileLibInfo__ChangeInfoFileData", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfoFileData
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileLibInfo__ChangeInfoFileData", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileLibInfo__ChangeInfoFileData", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoFileDataReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileLibInfo__ChangeInfoFileData", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileLibInfo__ChangeInfoFileData", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_FileLibInfo_pms_FileLib", "pms_FileLib")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_FileLib pms_FileLib
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileLib>("ShipManager.FK_pms_FileLibInfo_pms_FileLib", "pms_FileLib").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileLib>("ShipManager.FK_pms_FileLibInfo_pms_FileLib", "pms_FileLib").Value = value; }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TJob_File__FileInfo1", "pms_TJob_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_TJob_File> pms_TJob_Files
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TJob_File>("ShipManager.FK_pms_TJob_File__FileInfo1", "pms_TJob_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TJob_File>("ShipManager.FK_pms_TJob_File__FileInfo1", "pms_TJob_File", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TSpare_File__FileInfo1", "pms_SpareLib_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_SpareLib_File> pms_SpareLib_Files
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareLib_File>("ShipManager.FK_pms_TSpare_File__FileInfo1", "pms_SpareLib_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareLib_File>("ShipManager.FK_pms_TSpare_File__FileInfo1", "pms_SpareLib_File", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TObject_File__FileInfo1", "pms_TObject_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_TObject_File> pms_TObject_Files
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TObject_File>("ShipManager.FK_pms_TObject_File__FileInfo1", "pms_TObject_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TObject_File>("ShipManager.FK_pms_TObject_File__FileInfo1", "pms_TObject_File", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_FileInfo_Ship_pms_FileLibInfo", "pms_FileInfo_Ship")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_FileInfo_Ship> pms_FileInfo_Ships
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_FileInfo_Ship>("ShipManager.FK_pms_FileInfo_Ship_pms_FileLibInfo", "pms_FileInfo_Ship"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_FileInfo_Ship>("ShipManager.FK_pms_FileInfo_Ship_pms_FileLibInfo", "pms_FileInfo_Ship", value);
            }
        }
    }
}
