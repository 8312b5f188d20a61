using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DBServices.EDM {
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_Job_Spare")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class pms_Job_Spare : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo {
        /// <summary>
        /// Create a new pms_Job_Spare object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idJob">Initial value of the IdJob property.</param>
        /// <param name="idSpare">Initial value of the IdSpare property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        public static pms_Job_Spare Createpms_Job_Spare(int id, int idJob, int idSpare, int idChangeInfo) {
            pms_Job_Spare pms_Job_Spare = new pms_Job_Spare();
            pms_Job_Spare.Id = id;
            pms_Job_Spare.IdJob = idJob;
            pms_Job_Spare.IdSpare = idSpare;
            pms_Job_Spare.IdChangeInfo = idChangeInfo;
            return pms_Job_Spare;
        }

        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id {
            get {
                return _Id;
            }
            set {
                if (_Id != value) {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        private int _IdJob;
        private int _IdSpare;
        private global::System.Nullable<int> _IdTJob_Spare;
        private global::System.Nullable<decimal> _RequiredNumber;
        private int _IdChangeInfo;
        private global::System.Nullable<decimal> _RequiredNumber_OldCopy;
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdJob {
            get {
                return _IdJob;
            }
            set {
                ReportPropertyChanging("IdJob");
                _IdJob = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJob");
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdSpare {
            get {
                return _IdSpare;
            }
            set {
                ReportPropertyChanging("IdSpare");
                _IdSpare = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSpare");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> IdTJob_Spare {
            get {
                return _IdTJob_Spare;
            }
            set {
                ReportPropertyChanging("IdTJob_Spare");
                _IdTJob_Spare = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdTJob_Spare");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<decimal> RequiredNumber {
            get {
                return _RequiredNumber;
            }
            set {
                ReportPropertyChanging("RequiredNumber");
                _RequiredNumber = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RequiredNumber");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdChangeInfo {
            get {
                return _IdChangeInfo;
            }
            set {
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<decimal> RequiredNumber_OldCopy {
            get {
                return _RequiredNumber_OldCopy;
            }
            set {
                ReportPropertyChanging("RequiredNumber_OldCopy");
                _RequiredNumber_OldCopy = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RequiredNumber_OldCopy");
            }
        }
        private global::System.Nullable<int> _IDOuter;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> IDOuter {
            get {
                return _IDOuter;
            }
            set {
                ReportPropertyChanging("IDOuter");
                _IDOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
            }
        }
        #endregion
    
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobSpare_pms_Job", "pms_Job")]
        public pms_Job pms_Job {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_JobSpare_pms_Job", "pms_Job").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_JobSpare_pms_Job", "pms_Job").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<pms_Job> pms_JobReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_JobSpare_pms_Job", "pms_Job");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Job>("ShipManager.FK_pms_JobSpare_pms_Job", "pms_Job", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_Spare_pms_TJob_Spare", "pms_TJob_Spare")]
        public pms_TJob_Spare pms_TJob_Spare {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TJob_Spare>("ShipManager.FK_pms_Job_Spare_pms_TJob_Spare", "pms_TJob_Spare").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TJob_Spare>("ShipManager.FK_pms_Job_Spare_pms_TJob_Spare", "pms_TJob_Spare").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [BrowsableAttribute(false)]
        public EntityReference<pms_TJob_Spare> pms_TJob_SpareReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TJob_Spare>("ShipManager.FK_pms_Job_Spare_pms_TJob_Spare", "pms_TJob_Spare");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_TJob_Spare>("ShipManager.FK_pms_Job_Spare_pms_TJob_Spare", "pms_TJob_Spare", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobSpare_pms_Spare_Ship", "pms_Spare_Ship")]
        public pms_Spare_Ship pms_Spare_Ship {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_JobSpare_pms_Spare_Ship", "pms_Spare_Ship").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_JobSpare_pms_Spare_Ship", "pms_Spare_Ship").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMemberAttribute()]
        [BrowsableAttribute(false)]
        public EntityReference<pms_Spare_Ship> pms_Spare_ShipReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_JobSpare_pms_Spare_Ship", "pms_Spare_Ship");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_JobSpare_pms_Spare_Ship", "pms_Spare_Ship", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_Spare_pms_ChangeInfo1", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Job_Spare_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Job_Spare_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Job_Spare_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Job_Spare_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }
        #endregion
    
    }
    
}
