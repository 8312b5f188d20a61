using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_dms_smsPartition__ChangeInfo", "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), "dms_smsPartition", RelationshipMultiplicity.Many, typeof(DBServices.EDM.dms_smsPartition), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_dms_smsDocument_dms_smsPartition", "dms_smsPartition", RelationshipMultiplicity.One, typeof(DBServices.EDM.dms_smsPartition), "dms_smsDocument", RelationshipMultiplicity.Many, typeof(DBServices.EDM.dms_smsDocument), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Partition of the SMS documents; the company keeps them and sends them one way to the ships.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="dms_smsPartition")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class dms_smsPartition : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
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
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsPartition__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_smsPartition__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_smsPartition__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_smsPartition__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_smsPartition__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsDocument_dms_smsPartition", "dms_smsDocument")]
        public EntityCollection<dms_smsDocument> dms_smsDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_smsDocument>("ShipManager.FK_dms_smsDocument_dms_smsPartition", "dms_smsDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_smsDocument>("ShipManager.FK_dms_smsDocument_dms_smsPartition", "dms_smsDocument", value);
                }
            }
        }

        #endregion
    }
}
