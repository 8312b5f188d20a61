/*
 * Represents one row of the ShipManager model's pms_Job entity type as an Entity Framework
 * EntityObject, so an ObjectContext can materialize it, track its changes and save it. Each scalar
 * property keeps a private backing field, and its setter wraps the write in ReportPropertyChanging
 * and ReportPropertyChanged so the change tracker and PropertyChanged listeners learn about it.
 * Navigation properties keep no fields of their own. They go through the RelationshipManager by
 * association and role name, returning a related entity, its EntityReference or an
 * EntityCollection. Createpms_Job builds a detached instance with only the non-nullable columns
 * filled in.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DBServices.EDM
{
    /// <summary>
    /// These attributes bind the class to the entity type named pms_Job in the ShipManager
    /// conceptual model, and metadata is looked up by these names. DataContract with
    /// IsReference=true makes the DataContractSerializer write each instance once and refer back to
    /// it afterwards. That lets graphs that reach the same object twice serialize without endless
    /// recursion.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_Job")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public class pms_Job : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        /// <summary>
        /// Builds a new detached job with the four non-nullable columns set; every nullable column
        /// stays null, and no related entity is attached. Example: Createpms_Job(5, 12, 40, false)
        /// yields Id 5, IdObject 12, IdChangeInfo 40 and IsStarted false, with Description, IdShip
        /// and the rest null. Adding it to a context and saving it is up to the caller.
        /// </summary>
        public static pms_Job Createpms_Job(int id, int idObject, int idChangeInfo, bool isStarted)
        {
            // Values are assigned through the properties rather than the fields, so each
            // assignment goes through the same change reporting a later edit would.
            pms_Job pms_Job = new pms_Job();
            // Id is the entity key, so settle it before the object is attached; Entity Framework
            // rejects a key change on an entity it already tracks as unchanged or modified.
            pms_Job.Id = id;
            pms_Job.IdObject = idObject;
            pms_Job.IdChangeInfo = idChangeInfo;
            pms_Job.IsStarted = isStarted;
            return pms_Job;
        }

        /// <summary>
        /// _Id backs the entity key and holds the default 0 until Id or Createpms_Job assigns it.
        /// </summary>
        private int _Id;

        /// <summary>
        /// EntityKeyProperty=true makes Id the identity the ObjectContext uses to tell jobs apart,
        /// and IsNullable=false means a key value is always present.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int Id
        {
            get
            {
                return _Id;
            }
            // Unlike every other scalar setter in this class, this one compares before it writes.
            // If _Id is 7, setting 7 does nothing. Setting 8 reports the change, stores 8 and
            // reports that it finished.
            set
            {
                if (_Id != value)
                {
                    // The Changing call has to come before the store, so the tracker sees the old
                    // value and can refuse a key change before the field moves.
                    this.ReportPropertyChanging("Id");
                    // For a non-nullable int, SetValidValue passes the value through unchanged.
                    _Id = StructuralObject.SetValidValue(value);
                    // Closes the notification pair; the tracker records Id as changed, and
                    // PropertyChanged fires for any subscribers.
                    this.ReportPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// _Description holds free text; null is a valid state and is what new instances start
        /// with.
        /// </summary>
        private string _Description;

        /// <summary>
        /// IsNullable=true matches the true passed to SetValidValue in the setter; both say the
        /// column accepts null.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string Description
        {
            get
            {
                return _Description;
            }
            // There is no equality check here, so assigning the same text again still raises both
            // notifications.
            set
            {
                this.ReportPropertyChanging("Description");
                // Passing true to SetValidValue lets null through; with false, the same call
                // throws on a null string.
                _Description = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
            }
        }

        /// <summary>
        /// _IdShip is an optional integer with no navigation property in this class, so it is read
        /// and written as a plain number.
        /// </summary>
        private Nullable<int> _IdShip;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> IdShip
        {
            get
            {
                return _IdShip;
            }
            set
            {
                this.ReportPropertyChanging("IdShip");
                // SetValidValue on a Nullable<int> passes null and numbers alike, so the ship is
                // cleared by assigning null.
                _IdShip = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdShip");
            }
        }

        /// <summary>
        /// Like the other string fields, _InstructionRef is stored exactly as given, with no
        /// trimming or length check; any column limit shows up only when the context saves.
        /// </summary>
        private string _InstructionRef;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string InstructionRef
        {
            get
            {
                return _InstructionRef;
            }
            set
            {
                this.ReportPropertyChanging("InstructionRef");
                _InstructionRef = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("InstructionRef");
            }
        }

        private string _Instruction;

        /// <summary>
        /// Same nullable-string pattern as Description; the setter does not inspect the content.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string Instruction
        {
            get
            {
                return _Instruction;
            }
            set
            {
                this.ReportPropertyChanging("Instruction");
                _Instruction = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Instruction");
            }
        }

        private string _AdditionalInfo;

        /// <summary>
        /// AdditionalInfo follows the same nullable-string rules, so an empty string and null stay
        /// distinct values.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string AdditionalInfo
        {
            get
            {
                return _AdditionalInfo;
            }
            set
            {
                this.ReportPropertyChanging("AdditionalInfo");
                _AdditionalInfo = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("AdditionalInfo");
            }
        }

        private string _Note;

        /// <summary>
        /// Note accepts null through SetValidValue(value, true), just as the other text columns do.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string Note
        {
            get
            {
                return _Note;
            }
            set
            {
                this.ReportPropertyChanging("Note");
                _Note = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Note");
            }
        }

        /// <summary>
        /// _IdTJob is a nullable integer kept beside the pms_TJob navigation property; no code here
        /// copies values between the two.
        /// </summary>
        private Nullable<int> _IdTJob;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> IdTJob
        {
            get
            {
                return _IdTJob;
            }
            set
            {
                this.ReportPropertyChanging("IdTJob");
                _IdTJob = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdTJob");
            }
        }

        /// <summary>
        /// _IdObject is non-nullable, so every job carries an object id; Createpms_Job takes it as
        /// a required argument, and it stays 0 if never set.
        /// </summary>
        private int _IdObject;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int IdObject
        {
            get
            {
                return _IdObject;
            }
            set
            {
                // Unlike Id, this setter has no equality check, so setting the same id again still
                // reports a change.
                this.ReportPropertyChanging("IdObject");
                _IdObject = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdObject");
            }
        }

        /// <summary>
        /// _IdChangeInfo is non-nullable and sits beside the C_ChangeInfo navigation property; this
        /// class does not keep the two in step itself.
        /// </summary>
        private int _IdChangeInfo;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                this.ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdChangeInfo");
            }
        }

        /// <summary>
        /// _IdResponsibleRank is nullable and sits beside the C_Rank navigation property; as with
        /// the other id fields, nothing here syncs them.
        /// </summary>
        private Nullable<int> _IdResponsibleRank;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> IdResponsibleRank
        {
            get
            {
                return _IdResponsibleRank;
            }
            set
            {
                this.ReportPropertyChanging("IdResponsibleRank");
                _IdResponsibleRank = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdResponsibleRank");
            }
        }

        /// <summary>
        /// _NormPerformance has no range check, so zero or negative numbers pass through
        /// SetValidValue unchanged.
        /// </summary>
        private Nullable<int> _NormPerformance;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> NormPerformance
        {
            get
            {
                return _NormPerformance;
            }
            set
            {
                this.ReportPropertyChanging("NormPerformance");
                _NormPerformance = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("NormPerformance");
            }
        }

        /// <summary>
        /// _IdResponsible is nullable and sits beside the C_Person navigation property; null means
        /// no id is stored.
        /// </summary>
        private Nullable<int> _IdResponsible;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> IdResponsible
        {
            get
            {
                return _IdResponsible;
            }
            set
            {
                this.ReportPropertyChanging("IdResponsible");
                _IdResponsible = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdResponsible");
            }
        }

        /// <summary>
        /// _IdJobType is nullable and sits beside the pms_JobType navigation property; assigning
        /// one does not update the other in this class.
        /// </summary>
        private Nullable<int> _IdJobType;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> IdJobType
        {
            get
            {
                return _IdJobType;
            }
            set
            {
                this.ReportPropertyChanging("IdJobType");
                _IdJobType = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdJobType");
            }
        }

        /// <summary>
        /// _IDOuter is a nullable integer with no navigation property declared in this class, and
        /// it is stored as given.
        /// </summary>
        private Nullable<int> _IDOuter;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<int> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                this.ReportPropertyChanging("IDOuter");
                _IDOuter = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IDOuter");
            }
        }

        /// <summary>
        /// Nullable&lt;bool&gt; has three states. A test such as IsOneTime == true is false both
        /// for false and for null, so a reader must choose how to treat null.
        /// </summary>
        private Nullable<bool> _IsOneTime;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<bool> IsOneTime
        {
            get
            {
                return _IsOneTime;
            }
            set
            {
                this.ReportPropertyChanging("IsOneTime");
                _IsOneTime = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsOneTime");
            }
        }

        /// <summary>
        /// IsSupervised is three-state like IsOneTime, and new instances start as null rather than
        /// false.
        /// </summary>
        private Nullable<bool> _IsSupervised;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<bool> IsSupervised
        {
            get
            {
                return _IsSupervised;
            }
            set
            {
                this.ReportPropertyChanging("IsSupervised");
                _IsSupervised = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsSupervised");
            }
        }

        /// <summary>
        /// _IsStarted is a plain bool, so it is never null and defaults to false; Createpms_Job
        /// asks for it explicitly.
        /// </summary>
        private bool _IsStarted;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public bool IsStarted
        {
            get
            {
                return _IsStarted;
            }
            set
            {
                this.ReportPropertyChanging("IsStarted");
                _IsStarted = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsStarted");
            }
        }

        /// <summary>
        /// IsInMonitoring is nullable, so its unset state (null) differs from an explicit false.
        /// </summary>
        private Nullable<bool> _IsInMonitoring;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public Nullable<bool> IsInMonitoring
        {
            get
            {
                return _IsInMonitoring;
            }
            set
            {
                this.ReportPropertyChanging("IsInMonitoring");
                _IsInMonitoring = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsInMonitoring");
            }
        }

        /// <summary>
        /// ShortNameForMonitoring is a nullable string stored as given, with no check that it is
        /// short.
        /// </summary>
        private string _ShortNameForMonitoring;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ShortNameForMonitoring
        {
            get
            {
                return _ShortNameForMonitoring;
            }
            set
            {
                this.ReportPropertyChanging("ShortNameForMonitoring");
                _ShortNameForMonitoring = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ShortNameForMonitoring");
            }
        }

        /// <summary>
        /// XmlIgnore and SoapIgnore keep this collection out of XML and SOAP serialization, while
        /// DataMember still includes it in data-contract serialization.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_File_pms_Job", "pms_Job_File")]
        [DataMember()]
        public EntityCollection<pms_Job_File> pms_Job_Files
        {
            get
            {
                // GetRelatedCollection returns the relationship's live EntityCollection, so adding
                // or removing items changes which files are related to this job. The association
                // and role strings must match the model exactly, or the lookup fails at run time.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<pms_Job_File>("ShipManager.FK_pms_Job_File_pms_Job", "pms_Job_File");
            }
            set
            {
                // The setter hands a deserialized collection to InitializeRelatedCollection; a
                // null value is ignored, and the current collection stays.
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<pms_Job_File>("ShipManager.FK_pms_Job_File_pms_Job", "pms_Job_File", value);
                }
            }
        }

        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_pms_Object", "pms_Object")]
        [DataMember()]
        public pms_Object pms_Object
        {
            get
            {
                // Returns Value of the reference, which is the related object when one is set or
                // loaded and null otherwise.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_Job_pms_Object", "pms_Object").Value;
            }
            // Assigning through Value relates the two entities, and assigning null removes the
            // relationship.
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_Job_pms_Object", "pms_Object").Value = value;
            }
        }

        /// <summary>
        /// Browsable(false) hides the reference from designers and property grids; through it, code
        /// can call Load or read EntityKey without going through the related object.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<pms_Object> pms_ObjectReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_Job_pms_Object", "pms_Object");
            }
            set
            {
                // InitializeRelatedReference connects a deserialized reference; null is skipped,
                // so the existing reference is kept.
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<pms_Object>("ShipManager.FK_pms_Job_pms_Object", "pms_Object", value);
                }
            }
        }

        /// <summary>
        /// Same reference pattern as pms_Object, over association FK_pms_Job_pms_TJob; reading the
        /// property yields null when no template job is related.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_pms_TJob", "pms_TJob")]
        [DataMember()]
        public pms_TJob pms_TJob
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<pms_TJob>("ShipManager.FK_pms_Job_pms_TJob", "pms_TJob").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<pms_TJob>("ShipManager.FK_pms_Job_pms_TJob", "pms_TJob").Value = value;
            }
        }

        /// <summary>
        /// Reference form of pms_TJob, for loading or key inspection; a null assignment is ignored.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<pms_TJob> pms_TJobReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<pms_TJob>("ShipManager.FK_pms_Job_pms_TJob", "pms_TJob");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<pms_TJob>("ShipManager.FK_pms_Job_pms_TJob", "pms_TJob", value);
                }
            }
        }

        /// <summary>
        /// The association name FK_pms_JobSpare_pms_Job has no underscore between Job and Spare,
        /// unlike the role name pms_Job_Spare. Both strings must stay exactly as the model spells
        /// them.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobSpare_pms_Job", "pms_Job_Spare")]
        [DataMember()]
        public EntityCollection<pms_Job_Spare> pms_Job_Spares
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<pms_Job_Spare>("ShipManager.FK_pms_JobSpare_pms_Job", "pms_Job_Spare");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<pms_Job_Spare>("ShipManager.FK_pms_JobSpare_pms_Job", "pms_Job_Spare", value);
                }
            }
        }

        /// <summary>
        /// The association name FK_pms_Job__Rank contains a double underscore, and lookups depend
        /// on that exact spelling.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job__Rank", "C_Rank")]
        [DataMember()]
        public C_Rank C_Rank
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK_pms_Job__Rank", "C_Rank").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK_pms_Job__Rank", "C_Rank").Value = value;
            }
        }

        /// <summary>
        /// Reference form of C_Rank; the setter takes no action on null.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<C_Rank> C_RankReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK_pms_Job__Rank", "C_Rank");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<C_Rank>("ShipManager.FK_pms_Job__Rank", "C_Rank", value);
                }
            }
        }

        /// <summary>
        /// Single related person through FK_pms_Job__Person, which also has a double underscore;
        /// assigning null removes the relationship.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job__Person", "C_Person")]
        [DataMember()]
        public C_Person C_Person
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_pms_Job__Person", "C_Person").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_pms_Job__Person", "C_Person").Value = value;
            }
        }

        /// <summary>
        /// Reference form of C_Person, hidden from designers and skipped on a null assignment.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<C_Person> C_PersonReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_pms_Job__Person", "C_Person");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<C_Person>("ShipManager.FK_pms_Job__Person", "C_Person", value);
                }
            }
        }

        /// <summary>
        /// Single related job type through FK_pms_Job_pms_JobType; null when none is related.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_pms_JobType", "pms_JobType")]
        [DataMember()]
        public pms_JobType pms_JobType
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<pms_JobType>("ShipManager.FK_pms_Job_pms_JobType", "pms_JobType").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<pms_JobType>("ShipManager.FK_pms_Job_pms_JobType", "pms_JobType").Value = value;
            }
        }

        /// <summary>
        /// Reference form of pms_JobType; initialization happens only for a non-null value.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<pms_JobType> pms_JobTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<pms_JobType>("ShipManager.FK_pms_Job_pms_JobType", "pms_JobType");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<pms_JobType>("ShipManager.FK_pms_Job_pms_JobType", "pms_JobType", value);
                }
            }
        }

        /// <summary>
        /// Live collection of related periods; changing it changes the relationship rather than a
        /// copy.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPeriod_pms_Job", "pms_JobPeriod")]
        [DataMember()]
        public EntityCollection<pms_JobPeriod> pms_JobPeriods
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<pms_JobPeriod>("ShipManager.FK_pms_JobPeriod_pms_Job", "pms_JobPeriod");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<pms_JobPeriod>("ShipManager.FK_pms_JobPeriod_pms_Job", "pms_JobPeriod", value);
                }
            }
        }

        /// <summary>
        /// Collection over FK_pms_Job_OldCopy_pms_Job; like the other collections, it is left out
        /// of XML and SOAP output.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_OldCopy_pms_Job", "pms_Job_OldCopy")]
        [DataMember()]
        public EntityCollection<pms_Job_OldCopy> pms_Job_OldCopies
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<pms_Job_OldCopy>("ShipManager.FK_pms_Job_OldCopy_pms_Job", "pms_Job_OldCopy");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<pms_Job_OldCopy>("ShipManager.FK_pms_Job_OldCopy_pms_Job", "pms_Job_OldCopy", value);
                }
            }
        }

        /// <summary>
        /// Collection of history records related to this job; a null assignment leaves the current
        /// collection in place.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobHistoryRecord_pms_Job", "pms_JobHistoryRecord")]
        [DataMember()]
        public EntityCollection<pms_JobHistoryRecord> pms_JobHistoryRecords
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryRecord_pms_Job", "pms_JobHistoryRecord");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryRecord_pms_Job", "pms_JobHistoryRecord", value);
                }
            }
        }

        /// <summary>
        /// Collection of plans related to this job through FK_pms_JobPlan_pms_Job.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPlan_pms_Job", "pms_JobPlan")]
        [DataMember()]
        public EntityCollection<pms_JobPlan> pms_JobPlans
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<pms_JobPlan>("ShipManager.FK_pms_JobPlan_pms_Job", "pms_JobPlan");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<pms_JobPlan>("ShipManager.FK_pms_JobPlan_pms_Job", "pms_JobPlan", value);
                }
            }
        }

        /// <summary>
        /// The association name ends in ChangeInfo1, and the lookup depends on that exact string,
        /// role C_ChangeInfo included.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Job_pms_ChangeInfo1", "C_ChangeInfo")]
        [DataMember()]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Job_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Job_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }

        /// <summary>
        /// Reference form of C_ChangeInfo; null values are ignored by the setter.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Job_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Job_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }

        /// <summary>
        /// Collection of order items related to this job; it uses the same live-collection and
        /// null-skipping setter rules as the other collections.
        /// </summary>
        [SoapIgnore()]
        [XmlIgnore()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobOrderItem_pms_Job", "pms_JobOrderItem")]
        [DataMember()]
        public EntityCollection<pms_JobOrderItem> pms_JobOrderItems
        {
            get
            {
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem_pms_Job", "pms_JobOrderItem");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<pms_JobOrderItem>("ShipManager.FK_pms_JobOrderItem_pms_Job", "pms_JobOrderItem", value);
                }
            }
        }
    }
}
