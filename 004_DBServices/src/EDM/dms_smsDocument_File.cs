using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_dms_smsDocument_File_dms_smsDocument", "dms_smsDocument", RelationshipMultiplicity.One, typeof(DBServices.EDM.dms_smsDocument), "dms_smsDocument_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.dms_smsDocument_File), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_dms_smsDocument_File_dms_FileInfo", "dms_FileInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.dms_FileInfo), "dms_smsDocument_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.dms_smsDocument_File), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Link between an SMS document and one of its files.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="dms_smsDocument_File")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class dms_smsDocument_File : EntityObject, IC_RefFileInfo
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
        public int IdSmsDocument
        {
            get
            {
                return _IdSmsDocument;
            }
            set
            {
                ReportPropertyChanging("IdSmsDocument");
                _IdSmsDocument = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSmsDocument");
            }
        }
        private int _IdSmsDocument;

        #endregion
        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsDocument_File_dms_smsDocument", "dms_smsDocument")]
        public dms_smsDocument dms_smsDocument
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_smsDocument>("ShipManager.FK_dms_smsDocument_File_dms_smsDocument", "dms_smsDocument").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_smsDocument>("ShipManager.FK_dms_smsDocument_File_dms_smsDocument", "dms_smsDocument").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<dms_smsDocument> dms_smsDocumentReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_smsDocument>("ShipManager.FK_dms_smsDocument_File_dms_smsDocument", "dms_smsDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<dms_smsDocument>("ShipManager.FK_dms_smsDocument_File_dms_smsDocument", "dms_smsDocument", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsDocument_File_dms_FileInfo", "dms_FileInfo")]
        public dms_FileInfo dms_FileInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_FileInfo>("ShipManager.FK_dms_smsDocument_File_dms_FileInfo", "dms_FileInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_FileInfo>("ShipManager.FK_dms_smsDocument_File_dms_FileInfo", "dms_FileInfo").Value = value;
            }
        }
        #endregion

        /// <summary>
        /// IC_RefFileInfo's owner id: another name for IdSmsDocument, written through its setter.
        /// </summary>
        public int IdOwner
        {
            get { return IdSmsDocument; }
            set { IdSmsDocument = value; }
        }
    }
}
