/*
 * Defines the pms_JobStatisticSetting entity of the ShipManager model: a keyed row with two
 * optional integer period settings, an optional IDOuter, a required IdChangeInfo and one
 * navigation reference to C_ChangeInfo. Each scalar write passes through partial Changing and
 * Changed hooks and is reported to the change tracker around a SetValidValue call. The navigation
 * properties hold no state and query the RelationshipManager by relationship name on every access.
 * DataContract and binary serialization cover the class, while XML and SOAP serialization skip its
 * navigation members.
 */
#pragma warning disable 1591

using System;

namespace DBServices.EDM
{
    #region Entities

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_JobStatisticSetting")]
    [global::System.Serializable()]
    public partial class pms_JobStatisticSetting : global::System.Data.Objects.DataClasses.EntityObject, DBServices.EDM.IC_EntityWithChangeInfo, DBServices.EDM.IC_LogRecordWithChangeInfo
    {    
        #region Factory Method
    
        /// <summary>
        /// Create a new pms_JobStatisticSetting object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        public static pms_JobStatisticSetting Createpms_JobStatisticSetting(global::System.Int32 id, global::System.Int32 idChangeInfo)
        {
            // Only Id and IdChangeInfo are required; both period settings and IDOuter start as
            // null. For example, Createpms_JobStatisticSetting(0, 7) gives an entity with
            // IdChangeInfo 7 and every setting unset.
            pms_JobStatisticSetting pms_JobStatisticSetting = new pms_JobStatisticSetting();
            pms_JobStatisticSetting.Id = id;
            pms_JobStatisticSetting.IdChangeInfo = idChangeInfo;
            return pms_JobStatisticSetting;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Key changes are reported only when the value actually differs. Re-assigning the
                // same Id is a no-op, so the framework never sees an edit to the key of an entity
                // it tracks.
                if (_Id != value)
                {
                    // The order is hook, report, store, report, hook. PropertyChanging listeners
                    // therefore still see the old value, and PropertyChanged listeners see the new
                    // one.
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> PeriodOfJobDataInputInDays
        {
            get
            {
                return _PeriodOfJobDataInputInDays;
            }
            set
            {
                // Any Int32 or null is stored, since the setter does no range check. A negative
                // day count would be kept unless OnPeriodOfJobDataInputInDaysChanging throws.
                OnPeriodOfJobDataInputInDaysChanging(value);
                ReportPropertyChanging("PeriodOfJobDataInputInDays");
                _PeriodOfJobDataInputInDays = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PeriodOfJobDataInputInDays");
                OnPeriodOfJobDataInputInDaysChanged();
            }
        }
        private Nullable<global::System.Int32> _PeriodOfJobDataInputInDays;
        partial void OnPeriodOfJobDataInputInDaysChanging(Nullable<global::System.Int32> value);
        partial void OnPeriodOfJobDataInputInDaysChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> PeriodOfJobDataInputInPercent
        {
            get
            {
                return _PeriodOfJobDataInputInPercent;
            }
            set
            {
                // Stored as a whole-number Int32 with no 0 to 100 bound in the setter; for
                // example, 150 is accepted and reported like any other value.
                OnPeriodOfJobDataInputInPercentChanging(value);
                ReportPropertyChanging("PeriodOfJobDataInputInPercent");
                _PeriodOfJobDataInputInPercent = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PeriodOfJobDataInputInPercent");
                OnPeriodOfJobDataInputInPercentChanged();
            }
        }
        private Nullable<global::System.Int32> _PeriodOfJobDataInputInPercent;
        partial void OnPeriodOfJobDataInputInPercentChanging(Nullable<global::System.Int32> value);
        partial void OnPeriodOfJobDataInputInPercentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                // IDOuter is optional and handled exactly like the period settings.
                OnIDOuterChanging(value);
                ReportPropertyChanging("IDOuter");
                _IDOuter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
                OnIDOuterChanged();
            }
        }
        private Nullable<global::System.Int32> _IDOuter;
        partial void OnIDOuterChanging(Nullable<global::System.Int32> value);
        partial void OnIDOuterChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                // IdChangeInfo is non-nullable and set by the factory. There is no equality check,
                // so each assignment is reported even when unchanged.
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
                OnIdChangeInfoChanged();
            }
        }
        private global::System.Int32 _IdChangeInfo;
        partial void OnIdChangeInfoChanging(global::System.Int32 value);
        partial void OnIdChangeInfoChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobStatisticSetting__ChangeInfo", "C_ChangeInfo")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public DBServices.EDM.C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Reads the related C_ChangeInfo through FK_pms_JobStatisticSetting__ChangeInfo,
                // with the double underscore written as in the model. The string must match
                // exactly or the lookup fails at run time.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobStatisticSetting__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobStatisticSetting__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<DBServices.EDM.C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobStatisticSetting__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                // Null is ignored, so the reference cannot be cleared here. A non-null reference,
                // for instance one produced by deserialization, is attached through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobStatisticSetting__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
}
#pragma warning restore 1591
