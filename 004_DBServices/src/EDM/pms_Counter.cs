/*
 * Maps one row of the ShipManager model's pms_Counter entity onto an Entity Framework
 * EntityObject, so an object context can track it, save it and serialize it. Scalar columns sit in
 * private fields and change only through property setters. Each setter wraps its write in
 * ReportPropertyChanging and ReportPropertyChanged so the change tracker sees the old and new
 * value. Navigation properties keep no state of their own. Each one asks the RelationshipManager
 * for one end of an association named by a fixed string, and pms_CounterLogRecord and
 * pms_CounterType use the same strings for the opposite ends, so both sides read one shared
 * relationship.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using BaseLib;

// pms_Counter

//<EDMXSchemeAdd>

namespace DBServices.EDM
{
    /// <summary>
    /// IsReference = true makes DataContractSerializer write each object once and refer back to it
    /// after that, so a counter and the log records that point at it can be serialized together
    /// without endless recursion.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_Counter")]
    public class pms_Counter : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        /// <summary>
        /// Key column; the field is private and written only inside the Id setter, so every real
        /// key change passes through the tracker notifications.
        /// </summary>
        private int _Id;
        private string _Name;
        /// <summary>
        /// IdShip, IDOuter, IdPartition and AverageValuePerMonth are nullable and start as null;
        /// Createpms_Counter leaves them that way.
        /// </summary>
        private int? _IdShip;
        private int? _IDOuter;
        /// <summary>
        /// IdChangeInfo, IdType and IdPartition hold keys as plain columns, apart from the
        /// C_ChangeInfo, pms_CounterType and pms_Partition navigation properties; nothing in this
        /// class copies a key into a reference or back.
        /// </summary>
        private int _IdChangeInfo;
        private int _IdType;
        private int? _IdPartition;
        private bool _IsActive;
        private bool _IsMain;
        private decimal? _AverageValuePerMonth;

        public pms_Counter()
        {

        }

        /// <summary>
        /// Fills every non-nullable column through its setter in one call. Example:
        /// Createpms_Counter(5, "Pump", 12, 3, true, false) gives a detached counter with Id 5,
        /// IdType 3 and IsMain false, with all of its nullable columns still null; passing a null
        /// name throws, as the Name setter does.
        /// </summary>
        public static pms_Counter Createpms_Counter(int id, string name, int idChangeInfo, int idType, bool isActive, bool isMain)
        {
            pms_Counter counter = new pms_Counter();
            counter.Id = id;
            counter.Name = name;
            counter.IdChangeInfo = idChangeInfo;
            counter.IdType = idType;
            counter.IsActive = isActive;
            counter.IsMain = isMain;
            return counter;
        }

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public int Id
        {
            get { return _Id; }
            set
            {
                // The equality guard means that reassigning the current key sends no
                // notifications. Entity Framework refuses changes to a key property of a tracked
                // entity, so this guard lets code set Id to its existing value without that error.
                if (_Id != value)
                {
                    // Changing is reported before the write so the tracker can keep the original
                    // value, and Changed after it; writing the field without these calls would
                    // leave the change unrecorded.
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
                // Unlike Id, this and every other scalar setter here reports a change on each
                // assignment, even when the value is the same.
                ReportPropertyChanging("Name");
                // The false argument marks the column as not nullable, so SetValidValue throws a
                // ConstraintException on null before the field is written.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdType
        {
            get { return _IdType; }
            set
            {
                ReportPropertyChanging("IdType");
                _IdType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdPartition
        {
            get { return _IdPartition; }
            set
            {
                ReportPropertyChanging("IdPartition");
                _IdPartition = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPartition");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsActive
        {
            get { return _IsActive; }
            set
            {
                ReportPropertyChanging("IsActive");
                _IsActive = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActive");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsMain
        {
            get { return _IsMain; }
            set
            {
                ReportPropertyChanging("IsMain");
                _IsMain = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsMain");
            }
        }

        /// <summary>
        /// The counter's average growth per month (column added by the schema of version 27);
        /// null - not calculated.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? AverageValuePerMonth
        {
            get { return _AverageValuePerMonth; }
            set
            {
                ReportPropertyChanging("AverageValuePerMonth");
                _AverageValuePerMonth = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AverageValuePerMonth");
            }
        }

        /// <summary>
        /// XmlIgnore and SoapIgnore keep this navigation out of XML and SOAP serialization, while
        /// DataMember keeps it in data-contract messages.
        /// </summary>
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_CounterLogRecord_pms_Counter", "pms_CounterLogRecord")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_CounterLogRecord> pms_CounterLogRecords
        {
            // Returns the live EntityCollection held by the RelationshipManager on each call.
            // Adding a record to it also sets that record's pms_Counter, because both properties
            // name FK_pms_CounterLogRecord_pms_Counter.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_CounterLogRecord>("ShipManager.FK_pms_CounterLogRecord_pms_Counter", "pms_CounterLogRecord");
            }
            set
            {
                // A null assignment is ignored and the existing collection stays. A non-null one
                // is handed to InitializeRelatedCollection, which links a newly built collection
                // to this entity.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_CounterLogRecord>("ShipManager.FK_pms_CounterLogRecord_pms_Counter", "pms_CounterLogRecord", value);
                }
            }
        }

        /// <summary>
        /// Reads and writes go through the reference's Value. Assigning a type here also moves this
        /// counter into that type's pms_Counters collection, because both sides use the same
        /// association.
        /// </summary>
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Counter_pms_CounterType", "pms_CounterType")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_CounterType pms_CounterType
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_CounterType>("ShipManager.FK_pms_Counter_pms_CounterType", "pms_CounterType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_CounterType>("ShipManager.FK_pms_Counter_pms_CounterType", "pms_CounterType").Value = value;
            }
        }

        /// <summary>
        /// Exposes the EntityReference itself so callers can Load it or check IsLoaded;
        /// Browsable(false) keeps it out of property grids.
        /// </summary>
        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_CounterType> pms_CounterTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_CounterType>("ShipManager.FK_pms_Counter_pms_CounterType", "pms_CounterType");
            }
            set
            {
                // A null assignment is ignored, leaving the manager's reference as it was.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_CounterType>("ShipManager.FK_pms_Counter_pms_CounterType", "pms_CounterType", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Counter_pms_Partition", "pms_Partition")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Partition pms_Partition
        {
            get
            {
                // Same pattern as pms_CounterType, over FK_pms_Counter_pms_Partition; when no
                // partition is related, this yields null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Partition>("ShipManager.FK_pms_Counter_pms_Partition", "pms_Partition").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Partition>("ShipManager.FK_pms_Counter_pms_Partition", "pms_Partition").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Partition> pms_PartitionReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Partition>("ShipManager.FK_pms_Counter_pms_Partition", "pms_Partition");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Partition>("ShipManager.FK_pms_Counter_pms_Partition", "pms_Partition", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_ObjectCounter_pms_Counter", "pms_Object_Counter")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Object_Counter> pms_Object_Counters
        {
            get
            {
                // Element type is shared with pms_CounterType.pms_Object_Counters, but this one
                // uses FK_pms_ObjectCounter_pms_Counter, so the two collections are filled
                // independently.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object_Counter>("ShipManager.FK_pms_ObjectCounter_pms_Counter", "pms_Object_Counter");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object_Counter>("ShipManager.FK_pms_ObjectCounter_pms_Counter", "pms_Object_Counter", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryCounterRecord_pms_Counter", "pms_JobHistoryCounterRecord")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_JobHistoryCounterRecord> pms_JobHistoryCounterRecords
        {
            get
            {
                // pms_CounterType has a collection of the same element type over
                // FK_pms_JobHistoryCounterRecord_pms_CounterType; this one uses the counter's own
                // association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobHistoryCounterRecord>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_Counter", "pms_JobHistoryCounterRecord");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobHistoryCounterRecord>("ShipManager.FK_pms_JobHistoryCounterRecord_pms_Counter", "pms_JobHistoryCounterRecord", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Counter_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // The relationship name and role are plain strings that are resolved only when the
                // RelationshipManager looks them up. A string that does not match the model
                // therefore fails at run time and not at compile time.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Counter_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Counter_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                // Looks up the same name and role as C_ChangeInfo above, so its Value is the
                // object that property returns.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Counter_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Counter_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }
    }
}

//</EDMXSchemeAdd>
