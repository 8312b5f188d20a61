using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_SpareOrderItem_InnerInfo__ChangeInfo", "pms_SpareOrderItem_InnerInfo", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_SpareOrderItem_InnerInfo), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_SpareOrderItem_InnerInfo_pms_SpareOrderItem", "pms_SpareOrderItem_InnerInfo", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_SpareOrderItem_InnerInfo), "pms_SpareOrderItem", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_SpareOrderItem), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_SpareOrderItem_InnerInfo")]
    public partial class pms_SpareOrderItem_InnerInfo : EntityObject, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int _IdSpareOrderItem;
        private int _IdChangeInfo;
        private string _SuperintendentComment;
        private string _PerformerCompanyComment;
        private string _ProviderComment;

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
        public int IdSpareOrderItem
        {
            get { return _IdSpareOrderItem; }
            set
            {
                ReportPropertyChanging("IdSpareOrderItem");
                _IdSpareOrderItem = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSpareOrderItem");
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string SuperintendentComment
        {
            get { return _SuperintendentComment; }
            set
            {
                ReportPropertyChanging("SuperintendentComment");
                _SuperintendentComment = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SuperintendentComment");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string PerformerCompanyComment
        {
            get { return _PerformerCompanyComment; }
            set
            {
                ReportPropertyChanging("PerformerCompanyComment");
                _PerformerCompanyComment = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PerformerCompanyComment");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string ProviderComment
        {
            get { return _ProviderComment; }
            set
            {
                ReportPropertyChanging("ProviderComment");
                _ProviderComment = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ProviderComment");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_SpareOrderItem_InnerInfo__ChangeInfo", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_SpareOrderItem_InnerInfo__ChangeInfo", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_SpareOrderItem_InnerInfo__ChangeInfo", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_SpareOrderItem_InnerInfo__ChangeInfo", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_SpareOrderItem_InnerInfo__ChangeInfo", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_SpareOrderItem_InnerInfo_pms_SpareOrderItem", "pms_SpareOrderItem")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_SpareOrderItem pms_SpareOrderItem
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_InnerInfo_pms_SpareOrderItem", "pms_SpareOrderItem").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_InnerInfo_pms_SpareOrderItem", "pms_SpareOrderItem").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_SpareOrderItem> pms_SpareOrderItemReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_InnerInfo_pms_SpareOrderItem", "pms_SpareOrderItem"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_InnerInfo_pms_SpareOrderItem", "pms_SpareOrderItem", value);
            }
        }
    }
}
