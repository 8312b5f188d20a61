using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Object_File_pms_ChangeInfo1", "pms_Object_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Object_File), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Object_File_pms_FileInfo_Ship", "pms_FileInfo_Ship", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_FileInfo_Ship), "pms_Object_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Object_File), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Object_File_pms_Object", "pms_Object_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Object_File), "pms_Object", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_Object), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Object_File_pms_TObject_File", "pms_TObject_File", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_TObject_File), "pms_Object_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Object_File), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_Object_File")]
    public partial class pms_Object_File : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int _IdObject;
        private int _IdShipFileInfo;
        private int? _IdTObject_File;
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
        public int IdObject
        {
            get { return _IdObject; }
            set
            {
                ReportPropertyChanging("IdObject");
                _IdObject = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdObject");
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
        public int? IdTObject_File
        {
            get { return _IdTObject_File; }
            set
            {
                ReportPropertyChanging("IdTObject_File");
                _IdTObject_File = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdTObject_File");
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

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Object_File_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Object_File_pms_ChangeInfo1", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Object_File_pms_ChangeInfo1", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Object_File_pms_ChangeInfo1", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Object_File_pms_ChangeInfo1", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Object_File_pms_Object", "pms_Object")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Object pms_Object
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_Object_File_pms_Object", "pms_Object").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_Object_File_pms_Object", "pms_Object").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Object> pms_ObjectReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_Object_File_pms_Object", "pms_Object"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Object>("ShipManager.FK_pms_Object_File_pms_Object", "pms_Object", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Object_File_pms_TObject_File", "pms_TObject_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_TObject_File pms_TObject_File
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject_File>("ShipManager.FK_pms_Object_File_pms_TObject_File", "pms_TObject_File").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject_File>("ShipManager.FK_pms_Object_File_pms_TObject_File", "pms_TObject_File").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_TObject_File> pms_TObject_FileReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject_File>("ShipManager.FK_pms_Object_File_pms_TObject_File", "pms_TObject_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_TObject_File>("ShipManager.FK_pms_Object_File_pms_TObject_File", "pms_TObject_File", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Object_File_pms_FileInfo_Ship", "pms_FileInfo_Ship")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_FileInfo_Ship pms_FileInfo_Ship
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo_Ship>("ShipManager.FK_pms_Object_File_pms_FileInfo_Ship", "pms_FileInfo_Ship").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo_Ship>("ShipManager.FK_pms_Object_File_pms_FileInfo_Ship", "pms_FileInfo_Ship").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_FileInfo_Ship> pms_FileInfo_ShipReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo_Ship>("ShipManager.FK_pms_Object_File_pms_FileInfo_Ship", "pms_FileInfo_Ship"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_FileInfo_Ship>("ShipManager.FK_pms_Object_File_pms_FileInfo_Ship", "pms_FileInfo_Ship", value);
            }
        }
    }
}
