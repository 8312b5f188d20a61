using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Requisition__ChangeInfo", "pms_Requisition", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Requisition), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Requisition_pms_RequisitionDepartment", "pms_Requisition", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Requisition), "pms_RequisitionDepartment", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_RequisitionDepartment), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Requisition_pms_RequisitionDestination", "pms_Requisition", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Requisition), "pms_RequisitionDestination", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_RequisitionDestination), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Requisition_pms_RequisitionType", "pms_RequisitionType", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_RequisitionType), "pms_Requisition", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Requisition), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_Requisition")]
    public partial class pms_Requisition : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private string _Description;
        private string _Port;
        private int _Kind;
        private DateTime _Date;
        private int _Status;
        private int? _IdShip;
        private int _IdRequisitionDepartment;
        private int? _IdRequisitionType;
        private int? _IdRequisitionDestination;
        private bool _IsUrgent;
        private DateTime? _PerformToDate;
        private DateTime? _ClosedDate;
        private string _CommentForShip;
        private bool _CreatedByCompany;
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Description
        {
            get { return _Description; }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int Kind
        {
            get { return _Kind; }
            set
            {
                ReportPropertyChanging("Kind");
                _Kind = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Kind");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public DateTime Date
        {
            get { return _Date; }
            set
            {
                ReportPropertyChanging("Date");
                _Date = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Date");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int Status
        {
            get { return _Status; }
            set
            {
                ReportPropertyChanging("Status");
                _Status = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Status");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdShip
        {
            get { return _IdShip; }
            set
            {
                ReportPropertyChanging("IdShip");
                _IdShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShip");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdRequisitionDepartment
        {
            get { return _IdRequisitionDepartment; }
            set
            {
                ReportPropertyChanging("IdRequisitionDepartment");
                _IdRequisitionDepartment = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdRequisitionDepartment");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdRequisitionType
        {
            get { return _IdRequisitionType; }
            set
            {
                ReportPropertyChanging("IdRequisitionType");
                _IdRequisitionType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdRequisitionType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdRequisitionDestination
        {
            get { return _IdRequisitionDestination; }
            set
            {
                ReportPropertyChanging("IdRequisitionDestination");
                _IdRequisitionDestination = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdRequisitionDestination");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsUrgent
        {
            get { return _IsUrgent; }
            set
            {
                ReportPropertyChanging("IsUrgent");
                _IsUrgent = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsUrgent");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? PerformToDate
        {
            get { return _PerformToDate; }
            set
            {
                ReportPropertyChanging("PerformToDate");
                _PerformToDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PerformToDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? ClosedDate
        {
            get { return _ClosedDate; }
            set
            {
                ReportPropertyChanging("ClosedDate");
                _ClosedDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ClosedDate");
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool CreatedByCompany
        {
            get { return _CreatedByCompany; }
            set
            {
                ReportPropertyChanging("CreatedByCompany");
                _CreatedByCompany = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreatedByCompany");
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

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Requisition__ChangeInfo", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Requisition__ChangeInfo", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Requisition__ChangeInfo", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Requisition__ChangeInfo", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Requisition__ChangeInfo", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Requisition_pms_RequisitionDepartment", "pms_RequisitionDepartment")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_RequisitionDepartment pms_RequisitionDepartment
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_RequisitionDepartment>("ShipManager.FK_pms_Requisition_pms_RequisitionDepartment", "pms_RequisitionDepartment").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_RequisitionDepartment>("ShipManager.FK_pms_Requisition_pms_RequisitionDepartment", "pms_RequisitionDepartment").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_RequisitionDepartment> pms_RequisitionDepartmentReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_RequisitionDepartment>("ShipManager.FK_pms_Requisition_pms_RequisitionDepartment", "pms_RequisitionDepartment"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_RequisitionDepartment>("ShipManager.FK_pms_Requisition_pms_RequisitionDepartment", "pms_RequisitionDepartment", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Requisition_pms_RequisitionDestination", "pms_RequisitionDestination")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_RequisitionDestination pms_RequisitionDestination
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_RequisitionDestination>("ShipManager.FK_pms_Requisition_pms_RequisitionDestination", "pms_RequisitionDestination").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_RequisitionDestination>("ShipManager.FK_pms_Requisition_pms_RequisitionDestination", "pms_RequisitionDestination").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_RequisitionDestination> pms_RequisitionDestinationReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_RequisitionDestination>("ShipManager.FK_pms_Requisition_pms_RequisitionDestination", "pms_RequisitionDestination"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_RequisitionDestination>("ShipManager.FK_pms_Requisition_pms_RequisitionDestination", "pms_RequisitionDestination", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Requisition_pms_RequisitionType", "pms_RequisitionType")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_RequisitionType pms_RequisitionType
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_RequisitionType>("ShipManager.FK_pms_Requisition_pms_RequisitionType", "pms_RequisitionType").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_RequisitionType>("ShipManager.FK_pms_Requisition_pms_RequisitionType", "pms_RequisitionType").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_RequisitionType> pms_RequisitionTypeReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_RequisitionType>("ShipManager.FK_pms_Requisition_pms_RequisitionType", "pms_RequisitionType"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_RequisitionType>("ShipManager.FK_pms_Requisition_pms_RequisitionType", "pms_RequisitionType", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_SpareOrderItem_pms_Requisition", "pms_SpareOrderItem")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_SpareOrderItem> pms_SpareOrderItems
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_pms_Requisition", "pms_SpareOrderItem"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_pms_Requisition", "pms_SpareOrderItem", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobOrderItem_pms_Requisition", "pms_JobOrderItem")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_JobOrderItem> pms_JobOrderItems
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem_pms_Requisition", "pms_JobOrderItem"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem_pms_Requisition", "pms_JobOrderItem", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Requisition_InnerInfo_pms_Requisition", "pms_Requisition_InnerInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Requisition_InnerInfo> pms_Requisition_InnerInfos
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Requisition_InnerInfo>("ShipManager.FK_pms_Requisition_InnerInfo_pms_Requisition", "pms_Requisition_InnerInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Requisition_InnerInfo>("ShipManager.FK_pms_Requisition_InnerInfo_pms_Requisition", "pms_Requisition_InnerInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Requisition_File_pms_Requisition", "pms_Requisition_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Requisition_File> pms_Requisition_Files
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Requisition_File>("ShipManager.FK_pms_Requisition_File_pms_Requisition", "pms_Requisition_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Requisition_File>("ShipManager.FK_pms_Requisition_File_pms_Requisition", "pms_Requisition_File", value);
            }
        }
    }
}
