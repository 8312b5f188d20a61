/*
 * Maps one counter reading, a row of the ShipManager pms_CounterLogRecord entity, onto an Entity
 * Framework EntityObject. The readout date, value and reset flag are scalar columns, and their
 * setters report every write to the change tracker. The record reaches its counter and its
 * C_ChangeInfo row through the RelationshipManager. The pms_Counter reference is the opposite end
 * of the association behind pms_Counter.pms_CounterLogRecords, so a link made from either side
 * shows up on both.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using BaseLib;

// pms_CounterLogRecord

//<EDMXSchemeAdd>

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_CounterLogRecord")]
    public class pms_CounterLogRecord : EntityObject, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private DateTime _ReadoutDate;
        private int _IdCounter;
        private int _IdChangeInfo;
        /// <summary>
        /// Decimal keeps readings in exact decimal digits and avoids binary floating-point
        /// rounding.
        /// </summary>
        private decimal _Value;
        private bool _IsReset;
        /// <summary>
        /// The only nullable scalar of this entity; the factory leaves it null.
        /// </summary>
        private int? _RecordNumber;

        public pms_CounterLogRecord()
        {

        }

        /// <summary>
        /// Fills every non-nullable column in one call. Example: Createpms_CounterLogRecord(1,
        /// readoutDate, 5, 12, 1200.5m, false) yields a detached record with IdCounter 5 and a null
        /// RecordNumber. Its pms_Counter reference stays empty, because the factory sets only the
        /// key column.
        /// </summary>
        public static pms_CounterLogRecord Createpms_CounterLogRecord(int id, DateTime readoutDate, int idCounter, int idChangeInfo, decimal value, bool isReset)
        {
            pms_CounterLogRecord record = new pms_CounterLogRecord();
            record.Id = id;
            record.ReadoutDate = readoutDate;
            record.IdCounter = idCounter;
            record.IdChangeInfo = idChangeInfo;
            record.Value = value;
            record.IsReset = isReset;
            return record;
        }

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public int Id
        {
            get { return _Id; }
            set
            {
                // Same key guard as pms_Counter.Id: reassigning the current key reports nothing,
                // so it cannot raise the tracker's error for a changed key.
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
        public DateTime ReadoutDate
        {
            get { return _ReadoutDate; }
            set
            {
                // The setter does no range check of its own; a field never assigned holds the
                // DateTime default.
                ReportPropertyChanging("ReadoutDate");
                _ReadoutDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReadoutDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdCounter
        {
            get { return _IdCounter; }
            set
            {
                // Plain key of the owning counter, kept apart from the pms_Counter reference;
                // nothing in this class sets one from the other.
                ReportPropertyChanging("IdCounter");
                _IdCounter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdCounter");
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
        public decimal Value
        {
            get { return _Value; }
            set
            {
                // Like every non-key setter here, it reports a change even when the new value
                // equals the old one.
                ReportPropertyChanging("Value");
                _Value = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Value");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsReset
        {
            get { return _IsReset; }
            set
            {
                ReportPropertyChanging("IsReset");
                _IsReset = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsReset");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? RecordNumber
        {
            get { return _RecordNumber; }
            set
            {
                ReportPropertyChanging("RecordNumber");
                _RecordNumber = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecordNumber");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_CounterLogRecord_pms_Counter", "pms_Counter")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Counter pms_Counter
        {
            get
            {
                // Assigning a counter here also adds this record to that counter's
                // pms_CounterLogRecords, because both properties name the same association and
                // roles.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Counter>("ShipManager.FK_pms_CounterLogRecord_pms_Counter", "pms_Counter").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Counter>("ShipManager.FK_pms_CounterLogRecord_pms_Counter", "pms_Counter").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Counter> pms_CounterReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Counter>("ShipManager.FK_pms_CounterLogRecord_pms_Counter", "pms_Counter");
            }
            set
            {
                // A null assignment is ignored; a non-null reference is linked through
                // InitializeRelatedReference.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Counter>("ShipManager.FK_pms_CounterLogRecord_pms_Counter", "pms_Counter", value);
                }
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_CounterLogRecord_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Uses FK_pms_CounterLogRecord_pms_ChangeInfo1, an association separate from the
                // one pms_Counter uses, so a record and its counter each point to their own
                // C_ChangeInfo row.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CounterLogRecord_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CounterLogRecord_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                // Returns the EntityReference whose Value backs C_ChangeInfo above, for Load or
                // IsLoaded checks.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CounterLogRecord_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_CounterLogRecord_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }
    }
}

//</EDMXSchemeAdd>
