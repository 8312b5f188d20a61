using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_hseq_Inspection_File_hseq_Inspection", "hseq_Inspection", RelationshipMultiplicity.One, typeof(DBServices.EDM.hseq_Inspection), "hseq_Inspection_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.hseq_Inspection_File), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_hseq_Inspection_File_pms_FileInfo", "pms_FileInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_FileInfo), "hseq_Inspection_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.hseq_Inspection_File), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Link between an inspection and one of its files in the common file store.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="hseq_Inspection_File")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class hseq_Inspection_File : EntityObject, IC_RefFileInfo
    {
        #region Primitive Properties

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return _Id;
            }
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
        private int _Id;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdFileInfo
        {
            get
            {
                return _IdFileInfo;
            }
            set
            {
                ReportPropertyChanging("IdFileInfo");
                _IdFileInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdFileInfo");
            }
        }
        private int _IdFileInfo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdInspection
        {
            get
            {
                return _IdInspection;
            }
            set
            {
                ReportPropertyChanging("IdInspection");
                _IdInspection = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdInspection");
            }
        }
        private int _IdInspection;

        #endregion
        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Inspection_File_hseq_Inspection", "hseq_Inspection")]
        public hseq_Inspection hseq_Inspection
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_Inspection>("ShipManager.FK_hseq_Inspection_File_hseq_Inspection", "hseq_Inspection").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_Inspection>("ShipManager.FK_hseq_Inspection_File_hseq_Inspection", "hseq_Inspection").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<hseq_Inspection> hseq_InspectionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_Inspection>("ShipManager.FK_hseq_Inspection_File_hseq_Inspection", "hseq_Inspection");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<hseq_Inspection>("ShipManager.FK_hseq_Inspection_File_hseq_Inspection", "hseq_Inspection", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Inspection_File_pms_FileInfo", "pms_FileInfo")]
        public pms_FileInfo pms_FileInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_hseq_Inspection_File_pms_FileInfo", "pms_FileInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_hseq_Inspection_File_pms_FileInfo", "pms_FileInfo").Value = value;
            }
        }
        #endregion

        /// <summary>
        /// IC_RefFileInfo's owner id: another name for IdInspection, written through its setter.
        /// </summary>
        public int IdOwner
        {
            get { return IdInspection; }
            set { IdInspection = value; }
        }
    }
}
