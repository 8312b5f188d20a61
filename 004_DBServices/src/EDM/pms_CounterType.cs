/*
 * Maps a ShipManager pms_CounterType row, the type shared by a group of counters, onto an Entity
 * Framework EntityObject. Scalar columns such as the name, unit and daily increase limit sit in
 * private fields behind setters that report each write to the change tracker. Its navigation
 * properties are the collection ends of associations with pms_Counter, pms_Object_Counter,
 * pms_TJobPeriod and pms_JobHistoryCounterRecord, plus one reference to C_ChangeInfo. All of them
 * are read live from the RelationshipManager.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using BaseLib;


// pms_CounterType

//<EDMXSchemeAdd>

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_CounterType")]
    public partial class pms_CounterType : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private string _Name;
        /// <summary>
        /// The only string column of this entity that accepts null; Name refuses it.
        /// </summary>
        private string _Unit;
        private int? _IDOuter;
        private int _IdChangeInfo;
        private int? _SpecialUnit;
        /// <summary>
        /// Stays null until set; the factory does not fill it.
        /// </summary>
        private decimal? _MaxIncreasePerDay;

        public pms_CounterType()
        {

        }

        /// <summary>
        /// Sets only the three non-nullable columns, so Unit, IDOuter, SpecialUnit and
        /// MaxIncreasePerDay stay null. Example: Createpms_CounterType(3, "Hours", 12) gives a
        /// detached type with key 3 and no unit.
        /// </summary>
        public static pms_CounterType Createpms_CounterType(int id, string name, int idChangeInfo)
        {
            pms_CounterType counterType = new pms_CounterType();
            counterType.Id = id;
            counterType.Name = name;
            counterType.IdChangeInfo = idChangeInfo;
            return counterType;
        }

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public int Id
        {
            get { return _Id; }
            set
            {
                // The key guard matches the other entities: reassigning the same Id sends no
                // notifications.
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
        public string Name
        {
            get { return _Name; }
            set
            {
                ReportPropertyChanging("Name");
                // The false argument makes SetValidValue throw a ConstraintException on null
                // before the field changes.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Unit
        {
            get { return _Unit; }
            set
            {
                ReportPropertyChanging("Unit");
                // The true argument lets null through, so Unit = null stores null, while the same
                // assignment to Name throws.
                _Unit = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Unit");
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? SpecialUnit
        {
            get { return _SpecialUnit; }
            set
            {
                ReportPropertyChanging("SpecialUnit");
                _SpecialUnit = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SpecialUnit");
            }
        }

        /// <summary>
        /// The most a counter of this type may grow in a day (column added by the schema of
        /// version 27); null - no limit.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? MaxIncreasePerDay
        {
            get { return _MaxIncreasePerDay; }
            set
            {
                ReportPropertyChanging("MaxIncreasePerDay");
                // Any decimal is stored as given; this setter does no range check, and this class
                // does not apply the limit to counter readings.
                _MaxIncreasePerDay = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MaxIncreasePerDay");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Counter_pms_CounterType", "pms_Counter")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Counter> pms_Counters
        {
            get
            {
                // Opposite end of pms_Counter.pms_CounterType. Adding a counter here sets that
                // counter's type reference, and setting the reference on the counter adds it here.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Counter>("ShipManager.FK_pms_Counter_pms_CounterType", "pms_Counter");
            }
            set
            {
                // Null is ignored and the current collection stays; a non-null collection is
                // linked through InitializeRelatedCollection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Counter>("ShipManager.FK_pms_Counter_pms_CounterType", "pms_Counter", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_ObjectCounter_pms_CounterType", "pms_Object_Counter")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Object_Counter> pms_Object_Counters
        {
            get
            {
                // Same element type as pms_Counter.pms_Object_Counters, but the association is
                // FK_pms_ObjectCounter_pms_CounterType, so the two collections are kept
                // separately.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object_Counter>("ShipManager.FK_pms_ObjectCounter_pms_CounterType", "pms_Object_Counter");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object_Counter>("ShipManager.FK_pms_ObjectCounter_pms_CounterType", "pms_Object_Counter", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TJobPeriod_pms_CounterType", "pms_TJobPeriod")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_TJobPeriod> pms_TJobPeriod
        {
            get
            {
                // Returns a collection like the other navigation properties here, even though the
                // property name is singular.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_TJobPeriod>("ShipManager.FK_pms_TJobPeriod_pms_CounterType", "pms_TJobPeriod");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_TJobPeriod>("ShipManager.FK_pms_TJobPeriod_pms_CounterType", "pms_TJobPeriod", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_CounterType_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Uses FK_pms_CounterType_pms_ChangeInfo1, separate from the change-info
                // associations of pms_Counter and pms_CounterLogRecord.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CounterType_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CounterType_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CounterType_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                // A null assignment is ignored, leaving the manager's reference as it was.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CounterType_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryCounterRecord_pms_CounterType", "pms_JobHistoryCounterRecord")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_JobHistoryCounterRecord> pms_JobHistoryCounterRecords
        {
            get
            {
                // pms_Counter holds a collection of the same element type over its own
                // association; records reached here are linked through the counter type.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobHistoryCounterRecord>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_CounterType", "pms_JobHistoryCounterRecord");
            }
            set
            {
                // Only a non-null collection is passed to InitializeRelatedCollection; null leaves
                // the existing collection untouched.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobHistoryCounterRecord>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_CounterType", "pms_JobHistoryCounterRecord", value);
                }
            }
        }
    }
}

//</EDMXSchemeAdd>
