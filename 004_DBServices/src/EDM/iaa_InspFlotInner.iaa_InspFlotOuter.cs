using System;

namespace DBServices.EDM
{

#region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_InspFlotInner")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class iaa_InspFlotInner : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new iaa_InspFlotInner object.
        /// </summary>
        /// <param name="idInsp">Initial value of the IdInsp property.</param>
        /// <param name="idInspName">Initial value of the IdInspName property.</param>
        /// <param name="planDate">Initial value of the PlanDate property.</param>
        /// <param name="notifyDays">Initial value of the NotifyDays property.</param>
        /// <param name="idInspector">Initial value of the IdInspector property.</param>
        /// <param name="closed">Initial value of the Closed property.</param>
        /// <param name="idShip">Initial value of the IdShip property.</param>
        /// <param name="needExport">Initial value of the NeedExport property.</param>
        public static iaa_InspFlotInner Createiaa_InspFlotInner(global::System.Int32 idInsp, global::System.Int32 idInspName, global::System.DateTime planDate, global::System.Int32 notifyDays, global::System.Int32 idInspector, global::System.Boolean closed, global::System.Int32 idShip, global::System.Boolean needExport)
        {
            iaa_InspFlotInner iaa_InspFlotInner = new iaa_InspFlotInner();
            iaa_InspFlotInner.IdInsp = idInsp;
            iaa_InspFlotInner.IdInspName = idInspName;
            iaa_InspFlotInner.PlanDate = planDate;
            iaa_InspFlotInner.NotifyDays = notifyDays;
            iaa_InspFlotInner.IdInspector = idInspector;
            iaa_InspFlotInner.Closed = closed;
            iaa_InspFlotInner.IdShip = idShip;
            iaa_InspFlotInner.NeedExport = needExport;
            return iaa_InspFlotInner;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 IdInsp
        {
            get
            {
                return _IdInsp;
            }
            set
            {
                if (_IdInsp != value)
                {
                    OnIdInspChanging(value);
                    ReportPropertyChanging("IdInsp");
                    _IdInsp = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdInsp");
                    OnIdInspChanged();
                }
            }
        }
        private global::System.Int32 _IdInsp;
        partial void OnIdInspChanging(global::System.Int32 value);
        partial void OnIdInspChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IdInspName
        {
            get
            {
                return _IdInspName;
            }
            set
            {
                OnIdInspNameChanging(value);
                ReportPropertyChanging("IdInspName");
                _IdInspName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdInspName");
                OnIdInspNameChanged();
            }
        }
        private global::System.Int32 _IdInspName;
        partial void OnIdInspNameChanging(global::System.Int32 value);
        partial void OnIdInspNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime PlanDate
        {
            get
            {
                return _PlanDate;
            }
            set
            {
                OnPlanDateChanging(value);
                ReportPropertyChanging("PlanDate");
                _PlanDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PlanDate");
                OnPlanDateChanged();
            }
        }
        private global::System.DateTime _PlanDate;
        partial void OnPlanDateChanging(global::System.DateTime value);
        partial void OnPlanDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 NotifyDays
        {
            get
            {
                return _NotifyDays;
            }
            set
            {
                OnNotifyDaysChanging(value);
                ReportPropertyChanging("NotifyDays");
                _NotifyDays = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NotifyDays");
                OnNotifyDaysChanged();
            }
        }
        private global::System.Int32 _NotifyDays;
        partial void OnNotifyDaysChanging(global::System.Int32 value);
        partial void OnNotifyDaysChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IdInspector
        {
            get
            {
                return _IdInspector;
            }
            set
            {
                OnIdInspectorChanging(value);
                ReportPropertyChanging("IdInspector");
                _IdInspector = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdInspector");
                OnIdInspectorChanged();
            }
        }
        private global::System.Int32 _IdInspector;
        partial void OnIdInspectorChanging(global::System.Int32 value);
        partial void OnIdInspectorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> FactDate
        {
            get
            {
                return _FactDate;
            }
            set
            {
                OnFactDateChanging(value);
                ReportPropertyChanging("FactDate");
                _FactDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FactDate");
                OnFactDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _FactDate;
        partial void OnFactDateChanging(Nullable<global::System.DateTime> value);
        partial void OnFactDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean Closed
        {
            get
            {
                return _Closed;
            }
            set
            {
                OnClosedChanging(value);
                ReportPropertyChanging("Closed");
                _Closed = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Closed");
                OnClosedChanged();
            }
        }
        private global::System.Boolean _Closed;
        partial void OnClosedChanging(global::System.Boolean value);
        partial void OnClosedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Notice
        {
            get
            {
                return _Notice;
            }
            set
            {
                OnNoticeChanging(value);
                ReportPropertyChanging("Notice");
                _Notice = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Notice");
                OnNoticeChanged();
            }
        }
        private global::System.String _Notice;
        partial void OnNoticeChanging(global::System.String value);
        partial void OnNoticeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IdShip
        {
            get
            {
                return _IdShip;
            }
            set
            {
                OnIdShipChanging(value);
                ReportPropertyChanging("IdShip");
                _IdShip = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShip");
                OnIdShipChanged();
            }
        }
        private global::System.Int32 _IdShip;
        partial void OnIdShipChanging(global::System.Int32 value);
        partial void OnIdShipChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Port
        {
            get
            {
                return _Port;
            }
            set
            {
                OnPortChanging(value);
                ReportPropertyChanging("Port");
                _Port = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Port");
                OnPortChanged();
            }
        }
        private global::System.String _Port;
        partial void OnPortChanging(global::System.String value);
        partial void OnPortChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean NeedExport
        {
            get
            {
                return _NeedExport;
            }
            set
            {
                OnNeedExportChanging(value);
                ReportPropertyChanging("NeedExport");
                _NeedExport = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NeedExport");
                OnNeedExportChanged();
            }
        }
        private global::System.Boolean _NeedExport;
        partial void OnNeedExportChanging(global::System.Boolean value);
        partial void OnNeedExportChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String CompanyComment
        {
            get
            {
                return _CompanyComment;
            }
            set
            {
                OnCompanyCommentChanging(value);
                ReportPropertyChanging("CompanyComment");
                _CompanyComment = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CompanyComment");
                OnCompanyCommentChanged();
            }
        }
        private global::System.String _CompanyComment;
        partial void OnCompanyCommentChanging(global::System.String value);
        partial void OnCompanyCommentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> IdQuestionnaire
        {
            get
            {
                return _IdQuestionnaire;
            }
            set
            {
                OnIdQuestionnaireChanging(value);
                ReportPropertyChanging("IdQuestionnaire");
                _IdQuestionnaire = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdQuestionnaire");
                OnIdQuestionnaireChanged();
            }
        }
        private Nullable<global::System.Int32> _IdQuestionnaire;
        partial void OnIdQuestionnaireChanging(Nullable<global::System.Int32> value);
        partial void OnIdQuestionnaireChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> ExportDate
        {
            get
            {
                return _ExportDate;
            }
            set
            {
                OnExportDateChanging(value);
                ReportPropertyChanging("ExportDate");
                _ExportDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ExportDate");
                OnExportDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _ExportDate;
        partial void OnExportDateChanging(Nullable<global::System.DateTime> value);
        partial void OnExportDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> ImportDate
        {
            get
            {
                return _ImportDate;
            }
            set
            {
                OnImportDateChanging(value);
                ReportPropertyChanging("ImportDate");
                _ImportDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ImportDate");
                OnImportDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _ImportDate;
        partial void OnImportDateChanging(Nullable<global::System.DateTime> value);
        partial void OnImportDateChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotInner_InspFlotInner", "iaa_AnswerFlotInner")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<iaa_AnswerFlotInner> iaa_AnswerFlotInners
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerFlotInner>("ShipManager.FK_AnswerFlotInner_InspFlotInner", "iaa_AnswerFlotInner");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerFlotInner>("ShipManager.FK_AnswerFlotInner_InspFlotInner", "iaa_AnswerFlotInner", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspFlotInner_InspName", "iaa_InspectionName")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public iaa_InspectionName iaa_InspectionName
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspectionName>("ShipManager.FK_InspFlotInner_InspName", "iaa_InspectionName").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspectionName>("ShipManager.FK_InspFlotInner_InspName", "iaa_InspectionName").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<iaa_InspectionName> iaa_InspectionNameReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspectionName>("ShipManager.FK_InspFlotInner_InspName", "iaa_InspectionName");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_InspectionName>("ShipManager.FK_InspFlotInner_InspName", "iaa_InspectionName", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspFlotInner_Inspector", "iaa_Inspector")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public iaa_Inspector iaa_Inspector
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Inspector>("ShipManager.FK_InspFlotInner_Inspector", "iaa_Inspector").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Inspector>("ShipManager.FK_InspFlotInner_Inspector", "iaa_Inspector").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<iaa_Inspector> iaa_InspectorReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Inspector>("ShipManager.FK_InspFlotInner_Inspector", "iaa_Inspector");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_Inspector>("ShipManager.FK_InspFlotInner_Inspector", "iaa_Inspector", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspFlotInner_Questionnaire", "iaa_Questionnaire")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public iaa_Questionnaire iaa_Questionnaire
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Questionnaire>("ShipManager.FK_InspFlotInner_Questionnaire", "iaa_Questionnaire").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Questionnaire>("ShipManager.FK_InspFlotInner_Questionnaire", "iaa_Questionnaire").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<iaa_Questionnaire> iaa_QuestionnaireReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Questionnaire>("ShipManager.FK_InspFlotInner_Questionnaire", "iaa_Questionnaire");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_Questionnaire>("ShipManager.FK_InspFlotInner_Questionnaire", "iaa_Questionnaire", value);
                }
            }
        }

        #endregion

    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_InspFlotOuter")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class iaa_InspFlotOuter : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new iaa_InspFlotOuter object.
        /// </summary>
        /// <param name="idShip">Initial value of the IdShip property.</param>
        /// <param name="idInsp">Initial value of the IdInsp property.</param>
        /// <param name="insp">Initial value of the Insp property.</param>
        /// <param name="idInspType">Initial value of the IdInspType property.</param>
        /// <param name="inspName">Initial value of the InspName property.</param>
        /// <param name="planDate">Initial value of the PlanDate property.</param>
        /// <param name="notifyDays">Initial value of the NotifyDays property.</param>
        /// <param name="idInspector">Initial value of the IdInspector property.</param>
        /// <param name="closed">Initial value of the Closed property.</param>
        /// <param name="needExport">Initial value of the NeedExport property.</param>
        public static iaa_InspFlotOuter Createiaa_InspFlotOuter(global::System.Int32 idShip, global::System.Int32 idInsp, global::System.String insp, global::System.Int32 idInspType, global::System.String inspName, global::System.DateTime planDate, global::System.Int32 notifyDays, global::System.Int32 idInspector, global::System.Boolean closed, global::System.Boolean needExport)
        {
            iaa_InspFlotOuter iaa_InspFlotOuter = new iaa_InspFlotOuter();
            iaa_InspFlotOuter.IdShip = idShip;
            iaa_InspFlotOuter.IdInsp = idInsp;
            iaa_InspFlotOuter.Insp = insp;
            iaa_InspFlotOuter.IdInspType = idInspType;
            iaa_InspFlotOuter.InspName = inspName;
            iaa_InspFlotOuter.PlanDate = planDate;
            iaa_InspFlotOuter.NotifyDays = notifyDays;
            iaa_InspFlotOuter.IdInspector = idInspector;
            iaa_InspFlotOuter.Closed = closed;
            iaa_InspFlotOuter.NeedExport = needExport;
            return iaa_InspFlotOuter;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 IdShip
        {
            get
            {
                return _IdShip;
            }
            set
            {
                if (_IdShip != value)
                {
                    OnIdShipChanging(value);
                    ReportPropertyChanging("IdShip");
                    _IdShip = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdShip");
                    OnIdShipChanged();
                }
            }
        }
        private global::System.Int32 _IdShip;
        partial void OnIdShipChanging(global::System.Int32 value);
        partial void OnIdShipChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 IdInsp
        {
            get
            {
                return _IdInsp;
            }
            set
            {
                if (_IdInsp != value)
                {
                    OnIdInspChanging(value);
                    ReportPropertyChanging("IdInsp");
                    _IdInsp = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("IdInsp");
                    OnIdInspChanged();
                }
            }
        }
        private global::System.Int32 _IdInsp;
        partial void OnIdInspChanging(global::System.Int32 value);
        partial void OnIdInspChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String Insp
        {
            get
            {
                return _Insp;
            }
            set
            {
                OnInspChanging(value);
                ReportPropertyChanging("Insp");
                _Insp = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Insp");
                OnInspChanged();
            }
        }
        private global::System.String _Insp;
        partial void OnInspChanging(global::System.String value);
        partial void OnInspChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IdInspType
        {
            get
            {
                return _IdInspType;
            }
            set
            {
                OnIdInspTypeChanging(value);
                ReportPropertyChanging("IdInspType");
                _IdInspType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdInspType");
                OnIdInspTypeChanged();
            }
        }
        private global::System.Int32 _IdInspType;
        partial void OnIdInspTypeChanging(global::System.Int32 value);
        partial void OnIdInspTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String InspName
        {
            get
            {
                return _InspName;
            }
            set
            {
                OnInspNameChanging(value);
                ReportPropertyChanging("InspName");
                _InspName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("InspName");
                OnInspNameChanged();
            }
        }
        private global::System.String _InspName;
        partial void OnInspNameChanging(global::System.String value);
        partial void OnInspNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.DateTime PlanDate
        {
            get
            {
                return _PlanDate;
            }
            set
            {
                OnPlanDateChanging(value);
                ReportPropertyChanging("PlanDate");
                _PlanDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PlanDate");
                OnPlanDateChanged();
            }
        }
        private global::System.DateTime _PlanDate;
        partial void OnPlanDateChanging(global::System.DateTime value);
        partial void OnPlanDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 NotifyDays
        {
            get
            {
                return _NotifyDays;
            }
            set
            {
                OnNotifyDaysChanging(value);
                ReportPropertyChanging("NotifyDays");
                _NotifyDays = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NotifyDays");
                OnNotifyDaysChanged();
            }
        }
        private global::System.Int32 _NotifyDays;
        partial void OnNotifyDaysChanging(global::System.Int32 value);
        partial void OnNotifyDaysChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 IdInspector
        {
            get
            {
                return _IdInspector;
            }
            set
            {
                OnIdInspectorChanging(value);
                ReportPropertyChanging("IdInspector");
                _IdInspector = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdInspector");
                OnIdInspectorChanged();
            }
        }
        private global::System.Int32 _IdInspector;
        partial void OnIdInspectorChanging(global::System.Int32 value);
        partial void OnIdInspectorChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> FactDate
        {
            get
            {
                return _FactDate;
            }
            set
            {
                OnFactDateChanging(value);
                ReportPropertyChanging("FactDate");
                _FactDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FactDate");
                OnFactDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _FactDate;
        partial void OnFactDateChanging(Nullable<global::System.DateTime> value);
        partial void OnFactDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean Closed
        {
            get
            {
                return _Closed;
            }
            set
            {
                OnClosedChanging(value);
                ReportPropertyChanging("Closed");
                _Closed = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Closed");
                OnClosedChanged();
            }
        }
        private global::System.Boolean _Closed;
        partial void OnClosedChanging(global::System.Boolean value);
        partial void OnClosedChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Notice
        {
            get
            {
                return _Notice;
            }
            set
            {
                OnNoticeChanging(value);
                ReportPropertyChanging("Notice");
                _Notice = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Notice");
                OnNoticeChanged();
            }
        }
        private global::System.String _Notice;
        partial void OnNoticeChanging(global::System.String value);
        partial void OnNoticeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String Port
        {
            get
            {
                return _Port;
            }
            set
            {
                OnPortChanging(value);
                ReportPropertyChanging("Port");
                _Port = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Port");
                OnPortChanged();
            }
        }
        private global::System.String _Port;
        partial void OnPortChanging(global::System.String value);
        partial void OnPortChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Boolean NeedExport
        {
            get
            {
                return _NeedExport;
            }
            set
            {
                OnNeedExportChanging(value);
                ReportPropertyChanging("NeedExport");
                _NeedExport = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NeedExport");
                OnNeedExportChanged();
            }
        }
        private global::System.Boolean _NeedExport;
        partial void OnNeedExportChanging(global::System.Boolean value);
        partial void OnNeedExportChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public global::System.String CompanyComment
        {
            get
            {
                return _CompanyComment;
            }
            set
            {
                OnCompanyCommentChanging(value);
                ReportPropertyChanging("CompanyComment");
                _CompanyComment = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CompanyComment");
                OnCompanyCommentChanged();
            }
        }
        private global::System.String _CompanyComment;
        partial void OnCompanyCommentChanging(global::System.String value);
        partial void OnCompanyCommentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> IdQuestionnaire
        {
            get
            {
                return _IdQuestionnaire;
            }
            set
            {
                OnIdQuestionnaireChanging(value);
                ReportPropertyChanging("IdQuestionnaire");
                _IdQuestionnaire = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdQuestionnaire");
                OnIdQuestionnaireChanged();
            }
        }
        private Nullable<global::System.Int32> _IdQuestionnaire;
        partial void OnIdQuestionnaireChanging(Nullable<global::System.Int32> value);
        partial void OnIdQuestionnaireChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> ExportDate
        {
            get
            {
                return _ExportDate;
            }
            set
            {
                OnExportDateChanging(value);
                ReportPropertyChanging("ExportDate");
                _ExportDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ExportDate");
                OnExportDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _ExportDate;
        partial void OnExportDateChanging(Nullable<global::System.DateTime> value);
        partial void OnExportDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> ImportDate
        {
            get
            {
                return _ImportDate;
            }
            set
            {
                OnImportDateChanging(value);
                ReportPropertyChanging("ImportDate");
                _ImportDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ImportDate");
                OnImportDateChanged();
            }
        }
        private Nullable<global::System.DateTime> _ImportDate;
        partial void OnImportDateChanging(Nullable<global::System.DateTime> value);
        partial void OnImportDateChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.Int32> SireCompanyOther
        {
            get
            {
                return _SireCompanyOther;
            }
            set
            {
                OnSireCompanyOtherChanging(value);
                ReportPropertyChanging("SireCompanyOther");
                _SireCompanyOther = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SireCompanyOther");
                OnSireCompanyOtherChanged();
            }
        }
        private Nullable<global::System.Int32> _SireCompanyOther;
        partial void OnSireCompanyOtherChanging(Nullable<global::System.Int32> value);
        partial void OnSireCompanyOtherChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_AnswerFlotOuter_InspFlotOuter", "iaa_AnswerFlotOuter")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<iaa_AnswerFlotOuter> iaa_AnswerFlotOuters
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_AnswerFlotOuter>("ShipManager.FK_AnswerFlotOuter_InspFlotOuter", "iaa_AnswerFlotOuter");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_AnswerFlotOuter>("ShipManager.FK_AnswerFlotOuter_InspFlotOuter", "iaa_AnswerFlotOuter", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspFlotOuter_InspectionType", "iaa_InspectionType")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public iaa_InspectionType iaa_InspectionType
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspectionType>("ShipManager.FK_InspFlotOuter_InspectionType", "iaa_InspectionType").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspectionType>("ShipManager.FK_InspFlotOuter_InspectionType", "iaa_InspectionType").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<iaa_InspectionType> iaa_InspectionTypeReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspectionType>("ShipManager.FK_InspFlotOuter_InspectionType", "iaa_InspectionType");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_InspectionType>("ShipManager.FK_InspFlotOuter_InspectionType", "iaa_InspectionType", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspFlotOuter_Inspector", "iaa_Inspector")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public iaa_Inspector iaa_Inspector
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Inspector>("ShipManager.FK_InspFlotOuter_Inspector", "iaa_Inspector").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Inspector>("ShipManager.FK_InspFlotOuter_Inspector", "iaa_Inspector").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<iaa_Inspector> iaa_InspectorReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Inspector>("ShipManager.FK_InspFlotOuter_Inspector", "iaa_Inspector");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_Inspector>("ShipManager.FK_InspFlotOuter_Inspector", "iaa_Inspector", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspFlotOuter_Questionnaire", "iaa_Questionnaire")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public iaa_Questionnaire iaa_Questionnaire
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Questionnaire>("ShipManager.FK_InspFlotOuter_Questionnaire", "iaa_Questionnaire").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Questionnaire>("ShipManager.FK_InspFlotOuter_Questionnaire", "iaa_Questionnaire").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<iaa_Questionnaire> iaa_QuestionnaireReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Questionnaire>("ShipManager.FK_InspFlotOuter_Questionnaire", "iaa_Questionnaire");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_Questionnaire>("ShipManager.FK_InspFlotOuter_Questionnaire", "iaa_Questionnaire", value);
                }
            }
        }

        #endregion

    }

#endregion

}
