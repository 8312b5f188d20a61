using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_dms_Document_File_dms_Document", "dms_Document", RelationshipMultiplicity.One, typeof(DBServices.EDM.dms_Document), "dms_Document_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.dms_Document_File), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_dms_Document_File_dms_FileInfo", "dms_FileInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.dms_FileInfo), "dms_Document_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.dms_Document_File), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Link between a ship document and one of its files.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="dms_Document_File")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class dms_Document_File : EntityObject, IC_RefFileInfo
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
        public int IdDocument
        {
            get
            {
                return _IdDocument;
            }
            set
            {
                ReportPropertyChanging("IdDocument");
                _IdDocument = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdDocument");
            }
        }
        private int _IdDocument;

        #endregion
        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_Document_File_dms_Document", "dms_Document")]
        public dms_Document dms_Document
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_Document>("ShipManager.FK_dms_Document_File_dms_Document", "dms_Document").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_Document>("ShipManager.FK_dms_Document_File_dms_Document", "dms_Document").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<dms_Document> dms_DocumentReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_Document>("ShipManager.FK_dms_Document_File_dms_Document", "dms_Document");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<dms_Document>("ShipManager.FK_dms_Document_File_dms_Document", "dms_Document", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_Document_File_dms_FileInfo", "dms_FileInfo")]
        public dms_FileInfo dms_FileInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_FileInfo>("ShipManager.FK_dms_Document_File_dms_FileInfo", "dms_FileInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_FileInfo>("ShipManager.FK_dms_Document_File_dms_FileInfo", "dms_FileInfo").Value = value;
            }
        }
        #endregion

        /// <summary>
        /// IC_RefFileInfo's owner id: another name for IdDocument, written through its setter.
        /// </summary>
        public int IdOwner
        {
            get { return IdDocument; }
            set { IdDocument = value; }
        }
    }
}
