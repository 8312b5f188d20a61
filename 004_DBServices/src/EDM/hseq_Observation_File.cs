using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_hseq_Observation_File_hseq_Observation", "hseq_Observation", RelationshipMultiplicity.One, typeof(DBServices.EDM.hseq_Observation), "hseq_Observation_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.hseq_Observation_File), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_hseq_Observation_File_pms_FileInfo", "pms_FileInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_FileInfo), "hseq_Observation_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.hseq_Observation_File), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Link between an observation and one of its files in the common file store.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="hseq_Observation_File")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class hseq_Observation_File : EntityObject, IC_RefFileInfo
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
        public int IdObservation
        {
            get
            {
                return _IdObservation;
            }
            set
            {
                ReportPropertyChanging("IdObservation");
                _IdObservation = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdObservation");
            }
        }
        private int _IdObservation;

        #endregion
        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Observation_File_hseq_Observation", "hseq_Observation")]
        public hseq_Observation hseq_Observation
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_Observation>("ShipManager.FK_hseq_Observation_File_hseq_Observation", "hseq_Observation").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<hseq_Observation>("ShipManager.FK_hseq_Observation_File_hseq_Observation", "hseq_Observation").Value = value;
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Observation_File_pms_FileInfo", "pms_FileInfo")]
        public pms_FileInfo pms_FileInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_hseq_Observation_File_pms_FileInfo", "pms_FileInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_hseq_Observation_File_pms_FileInfo", "pms_FileInfo").Value = value;
            }
        }
        #endregion

        /// <summary>
        /// IC_RefFileInfo's owner id: another name for IdObservation, written through its setter.
        /// </summary>
        public int IdOwner
        {
            get { return IdObservation; }
            set { IdObservation = value; }
        }
    }
}
