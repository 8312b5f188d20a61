using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_dms_DocumentTitle__ChangeInfo", "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), "dms_DocumentTitle", RelationshipMultiplicity.Many, typeof(DBServices.EDM.dms_DocumentTitle), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_dms_DocumentTitle_dms_Partition", "dms_Partition", RelationshipMultiplicity.One, typeof(DBServices.EDM.dms_Partition), "dms_DocumentTitle", RelationshipMultiplicity.Many, typeof(DBServices.EDM.dms_DocumentTitle), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_dms_Document_dms_DocumentTitle", "dms_DocumentTitle", RelationshipMultiplicity.One, typeof(DBServices.EDM.dms_DocumentTitle), "dms_Document", RelationshipMultiplicity.Many, typeof(DBServices.EDM.dms_Document), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_dms_DocumentTitle_File_dms_DocumentTitle", "dms_DocumentTitle", RelationshipMultiplicity.One, typeof(DBServices.EDM.dms_DocumentTitle), "dms_DocumentTitle_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.dms_DocumentTitle_File), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Title of a vessel or company document within a partition; documents and form files hang on it.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="dms_DocumentTitle")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class dms_DocumentTitle : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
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
        public int IdPartition
        {
            get
            {
                return _IdPartition;
            }
            set
            {
                ReportPropertyChanging("IdPartition");
                _IdPartition = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPartition");
            }
        }
        private int _IdPartition;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Number
        {
            get
            {
                return _Number;
            }
            set
            {
                ReportPropertyChanging("Number");
                _Number = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Number");
            }
        }
        private string _Number;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Name_rus
        {
            get
            {
                return _Name_rus;
            }
            set
            {
                ReportPropertyChanging("Name_rus");
                _Name_rus = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name_rus");
            }
        }
        private string _Name_rus;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string Name_en
        {
            get
            {
                return _Name_en;
            }
            set
            {
                ReportPropertyChanging("Name_en");
                _Name_en = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name_en");
            }
        }
        private string _Name_en;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string FormNumber
        {
            get
            {
                return _FormNumber;
            }
            set
            {
                ReportPropertyChanging("FormNumber");
                _FormNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FormNumber");
            }
        }
        private string _FormNumber;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> Notification
        {
            get
            {
                return _Notification;
            }
            set
            {
                ReportPropertyChanging("Notification");
                _Notification = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Notification");
            }
        }
        private global::System.Nullable<int> _Notification;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                ReportPropertyChanging("IDOuter");
                _IDOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
            }
        }
        private global::System.Nullable<int> _IDOuter;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
            }
        }
        private int _IdChangeInfo;

        #endregion
        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_DocumentTitle__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_DocumentTitle__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_DocumentTitle__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_DocumentTitle__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_DocumentTitle__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_DocumentTitle_dms_Partition", "dms_Partition")]
        public dms_Partition dms_Partition
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_Partition>("ShipManager.FK_dms_DocumentTitle_dms_Partition", "dms_Partition").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_Partition>("ShipManager.FK_dms_DocumentTitle_dms_Partition", "dms_Partition").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<dms_Partition> dms_PartitionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_Partition>("ShipManager.FK_dms_DocumentTitle_dms_Partition", "dms_Partition");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<dms_Partition>("ShipManager.FK_dms_DocumentTitle_dms_Partition", "dms_Partition", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_Document_dms_DocumentTitle", "dms_Document")]
        public EntityCollection<dms_Document> dms_Documents
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_Document>("ShipManager.FK_dms_Document_dms_DocumentTitle", "dms_Document");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_Document>("ShipManager.FK_dms_Document_dms_DocumentTitle", "dms_Document", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_DocumentTitle_File_dms_DocumentTitle", "dms_DocumentTitle_File")]
        public EntityCollection<dms_DocumentTitle_File> dms_DocumentTitle_Files
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_DocumentTitle_File>("ShipManager.FK_dms_DocumentTitle_File_dms_DocumentTitle", "dms_DocumentTitle_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_DocumentTitle_File>("ShipManager.FK_dms_DocumentTitle_File_dms_DocumentTitle", "dms_DocumentTitle_File", value);
                }
            }
        }

        #endregion
    }
}
