using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_CompanySetting_LogoFile_pms_CompanySetting", "pms_CompanySetting", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_CompanySetting), "pms_CompanySetting_LogoFile", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_CompanySetting_LogoFile), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_CompanySetting_LogoFile_pms_FileInfo", "pms_FileInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_FileInfo), "pms_CompanySetting_LogoFile", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_CompanySetting_LogoFile), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_CompanySetting_LogoFile")]
    public partial class pms_CompanySetting_LogoFile : EntityObject, IC_RefFileInfo
    {
        private int _Id;
        private int _IdFileInfo;
        private int _IdCompanySetting;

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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdCompanySetting
        {
            get { return _IdCompanySetting; }
            set
            {
                ReportPropertyChanging("IdCompanySetting");
                _IdCompanySetting = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdCompanySetting");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_CompanySetting_LogoFile_pms_CompanySetting", "pms_CompanySetting")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_CompanySetting pms_CompanySetting
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_CompanySetting>("ShipManager.FK_pms_CompanySetting_LogoFile_pms_CompanySetting", "pms_CompanySetting").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_CompanySetting>("ShipManager.FK_pms_CompanySetting_LogoFile_pms_CompanySetting", "pms_CompanySetting").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_CompanySetting> pms_CompanySettingReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_CompanySetting>("ShipManager.FK_pms_CompanySetting_LogoFile_pms_CompanySetting", "pms_CompanySetting"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_CompanySetting>("ShipManager.FK_pms_CompanySetting_LogoFile_pms_CompanySetting", "pms_CompanySetting", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_CompanySetting_LogoFile_pms_FileInfo", "pms_FileInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_FileInfo pms_FileInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_pms_CompanySetting_LogoFile_pms_FileInfo", "pms_FileInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_pms_CompanySetting_LogoFile_pms_FileInfo", "pms_FileInfo").Value = value; }
        }
    }
}
