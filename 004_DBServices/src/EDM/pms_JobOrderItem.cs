using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobOrderItem__ChangeInfo", "pms_JobOrderItem", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobOrderItem), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobOrderItem_pms_Job", "pms_JobOrderItem", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobOrderItem), "pms_Job", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_Job), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobOrderItem_pms_Requisition", "pms_Requisition", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_Requisition), "pms_JobOrderItem", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobOrderItem), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_JobOrderItem")]
    public partial class pms_JobOrderItem : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int _IdJob;
        private int? _IdRequisition;
        private int? _Status;
        private decimal _Number;
        private decimal? _NumberConfirm;
        private decimal? _NumberClosed;
        private string _Note;
        private string _Port;
        private string _CommentForShip;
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
        public int IdJob
        {
            get { return _IdJob; }
            set
            {
                ReportPropertyChanging("IdJob");
                _IdJob = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJob");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdRequisition
        {
            get { return _IdRequisition; }
            set
            {
                ReportPropertyChanging("IdRequisition");
                _IdRequisition = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdRequisition");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? Status
        {
            get { return _Status; }
            set
            {
                ReportPropertyChanging("Status");
                _Status = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Status");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public decimal Number
        {
            get { return _Number; }
            set
            {
                ReportPropertyChanging("Number");
                _Number = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Number");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? NumberConfirm
        {
            get { return _NumberConfirm; }
            set
            {
                ReportPropertyChanging("NumberConfirm");
                _NumberConfirm = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NumberConfirm");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? NumberClosed
        {
            get { return _NumberClosed; }
            set
            {
                ReportPropertyChanging("NumberClosed");
                _NumberClosed = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NumberClosed");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Note
        {
            get { return _Note; }
            set
            {
                ReportPropertyChanging("Note");
                _Note = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Note");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Port
        {
            get { return _Port; }
            set
            {
                ReportPropertyChanging("Port");
                _Port = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Port");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string CommentForShip
        {
            get { return _CommentForShip; }
            set
            {
                ReportPropertyChanging("CommentForShip");
                _CommentForShip = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CommentForShip");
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

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobOrderItem__ChangeInfo", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobOrderItem__ChangeInfo", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobOrderItem__ChangeInfo", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobOrderItem__ChangeInfo", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_JobOrderItem__ChangeInfo", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobOrderItem_pms_Job", "pms_Job")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Job pms_Job
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_JobOrderItem_pms_Job", "pms_Job").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_JobOrderItem_pms_Job", "pms_Job").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Job> pms_JobReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_JobOrderItem_pms_Job", "pms_Job"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Job>("ShipManager.FK_pms_JobOrderItem_pms_Job", "pms_Job", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobOrderItem_pms_Requisition", "pms_Requisition")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Requisition pms_Requisition
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Requisition>("ShipManager.FK_pms_JobOrderItem_pms_Requisition", "pms_Requisition").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Requisition>("ShipManager.FK_pms_JobOrderItem_pms_Requisition", "pms_Requisition").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Requisition> pms_RequisitionReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Requisition>("ShipManager.FK_pms_JobOrderItem_pms_Requisition", "pms_Requisition"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Requisition>("ShipManager.FK_pms_JobOrderItem_pms_Requisition", "pms_Requisition", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobPlan_pms_JobOrderItem", "pms_JobPlan")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_JobPlan> pms_JobPlans
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobPlan>("ShipManager.FK_pms_JobPlan_pms_JobOrderItem", "pms_JobPlan"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobPlan>("ShipManager.FK_pms_JobPlan_pms_JobOrderItem", "pms_JobPlan", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobOrderItem_File_pms_JobOrderItem", "pms_JobOrderItem_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_JobOrderItem_File> pms_JobOrderItem_Files
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobOrderItem_File>("ShipManager.FK_pms_JobOrderItem_File_pms_JobOrderItem", "pms_JobOrderItem_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobOrderItem_File>("ShipManager.FK_pms_JobOrderItem_File_pms_JobOrderItem", "pms_JobOrderItem_File", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobOrderItem_InnerInfo_pms_JobOrderItem", "pms_JobOrderItem_InnerInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_JobOrderItem_InnerInfo> pms_JobOrderItem_InnerInfos
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobOrderItem_InnerInfo>("ShipManager.FK_pms_JobOrderItem_InnerInfo_pms_JobOrderItem", "pms_JobOrderItem_InnerInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobOrderItem_InnerInfo>("ShipManager.FK_pms_JobOrderItem_InnerInfo_pms_JobOrderItem", "pms_JobOrderItem_InnerInfo", value);
            }
        }
    }
}
