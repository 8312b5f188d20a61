using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Requisition_File_pms_FileInfo", "pms_FileInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_FileInfo), "pms_Requisition_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Requisition_File), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Requisition_File_pms_Requisition", "pms_Requisition", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_Requisition), "pms_Requisition_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Requisition_File), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_Requisition_File")]
    public partial class pms_Requisition_File : EntityObject, IC_RefFileInfo
    {
        private int _Id;
        private int _IdFileInfo;
        private int _IdRequisition;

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
        public int IdRequisition
        {
            get { return _IdRequisition; }
            set
            {
                ReportPropertyChanging("IdRequisition");
                _IdRequisition = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdRequisition");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Requisition_File_pms_FileInfo", "pms_FileInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_FileInfo pms_FileInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_pms_Requisition_File_pms_FileInfo", "pms_FileInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_pms_Requisition_File_pms_FileInfo", "pms_FileInfo").Value = value; }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Requisition_File_pms_Requisition", "pms_Requisition")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Requisition pms_Requisition
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Requisition>("ShipManager.FK_pms_Requisition_File_pms_Requisition", "pms_Requisition").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Requisition>("ShipManager.FK_pms_Requisition_File_pms_Requisition", "pms_Requisition").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Requisition> pms_RequisitionReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Requisition>("ShipManager.FK_pms_Requisition_File_pms_Requisition", "pms_Requisition"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Requisition>("ShipManager.FK_pms_Requisition_File_pms_Requisition", "pms_Requisition", value);
            }
        }
    }
}
