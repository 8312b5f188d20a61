/*
 * Defines two Entity Framework entity classes for the ShipManager model: pms_JobPeriod, which
 * hangs off a pms_Job, and pms_TJobPeriod, which hangs off a pms_TJob. Each holds its values as
 * private fields behind public properties. Every setter runs the same steps in the same order: a
 * partial "Changing" hook, a change report to the tracker, the field write, a "Changed" report,
 * and a partial "Changed" hook. Related entities are not stored as fields. They are reached
 * through the RelationshipManager by association name. The association
 * FK_pms_JobPeriod_pms_TJobPeriod links the two classes, so pms_JobPeriod.pms_TJobPeriod and
 * pms_TJobPeriod.pms_JobPeriods are the two ends of one relationship.
 */
#pragma warning disable 1591

using System;

namespace DBServices.EDM
{
	#region Entities

	#region pms_JobPeriod

	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_JobPeriod")]
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
	public partial class pms_JobPeriod : global::System.Data.Objects.DataClasses.EntityObject, IPMS_JobPeriodEntity, IPMS_JobNotifyEntity, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new pms_JobPeriod object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="idJob">Initial value of the IdJob property.</param>
		/// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
		public static pms_JobPeriod Createpms_JobPeriod(global::System.Int32 id, global::System.Int32 idJob, global::System.Int32 idChangeInfo)
		{
			// The factory sets only the three non-nullable scalars. Every nullable column starts
			// as null and every navigation property starts empty. Each assignment goes through its
			// public setter, so the partial hooks and change reports run here too. The object is
			// not attached to any context until the caller adds it.
			pms_JobPeriod pms_JobPeriod = new pms_JobPeriod();
			pms_JobPeriod.Id = id;
			pms_JobPeriod.IdJob = idJob;
			pms_JobPeriod.IdChangeInfo = idChangeInfo;
			return pms_JobPeriod;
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
				// Id is the entity key. Entity Framework rejects changes to a key once the object
				// is tracked. This equality check lets code reassign the same key without reaching
				// that rejection. For example, setting Id to 5 when it is already 5 does nothing
				// at all.
				if (_Id != value)
				{
					// The Changing hook runs before the tracker is told anything. A partial
					// implementation can therefore throw to veto the new value, and both the field
					// and the tracker stay untouched.
					OnIdChanging(value);
					ReportPropertyChanging("Id");
					// For a non-nullable Int32, SetValidValue hands back the value unchanged. The
					// call keeps every property on one pattern.
					_Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
					ReportPropertyChanged("Id");
					// The Changed hook runs last. It sees both the new field value and the tracker
					// state that was updated just before it.
					OnIdChanged();
				}
			}
		}
		/// <summary>
		/// Holds 0 until the factory, a setter or query materialization writes a real key.
		/// </summary>
		private global::System.Int32 _Id;
		/// <summary>
		/// These are partial method declarations. If no other part of the class implements them,
		/// the calls to them are removed at compile time and cost nothing. Any implementation must
		/// keep these exact signatures.
		/// </summary>
		partial void OnIdChanging(global::System.Int32 value);
		partial void OnIdChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Int32 IdJob
		{
			get
			{
				return _IdJob;
			}
			set
			{
				// Unlike Id, this setter has no equality check. Assigning the same job id again
				// still runs both hooks and reports a change to the tracker.
				OnIdJobChanging(value);
				ReportPropertyChanging("IdJob");
				_IdJob = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdJob");
				OnIdJobChanged();
			}
		}
		/// <summary>
		/// The column is non-nullable, so a period read from the store always carries a job id. A
		/// new object holds 0 until the factory or the setter writes one.
		/// </summary>
		private global::System.Int32 _IdJob;
		partial void OnIdJobChanging(global::System.Int32 value);
		partial void OnIdJobChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> IdObjCounter
		{
			get
			{
				return _IdObjCounter;
			}
			set
			{
				// This setter writes only the scalar column. It does not touch the
				// pms_Object_Counter reference, and the shown code does not tie the two together.
				OnIdObjCounterChanging(value);
				ReportPropertyChanging("IdObjCounter");
				// The nullable overload of SetValidValue passes null through. Clearing
				// IdObjCounter therefore stores null and still reports the change.
				_IdObjCounter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdObjCounter");
				OnIdObjCounterChanged();
			}
		}
		private Nullable<global::System.Int32> _IdObjCounter;
		partial void OnIdObjCounterChanging(Nullable<global::System.Int32> value);
		partial void OnIdObjCounterChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Decimal> Period
		{
			get
			{
				return _Period;
			}
			set
			{
				OnPeriodChanging(value);
				ReportPropertyChanging("Period");
				// Period is a single decimal column. Nothing in this class links it to
				// Period_year, Period_month or Period_day, so setting one leaves the others as
				// they were.
				_Period = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Period");
				OnPeriodChanged();
			}
		}
		private Nullable<global::System.Decimal> _Period;
		partial void OnPeriodChanging(Nullable<global::System.Decimal> value);
		partial void OnPeriodChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Decimal> Notification
		{
			get
			{
				return _Notification;
			}
			set
			{
				OnNotificationChanging(value);
				ReportPropertyChanging("Notification");
				// Notification is a decimal column stored separately from the Notification_year,
				// _month and _day parts. A change here updates only this one field.
				_Notification = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Notification");
				OnNotificationChanged();
			}
		}
		private Nullable<global::System.Decimal> _Notification;
		partial void OnNotificationChanging(Nullable<global::System.Decimal> value);
		partial void OnNotificationChanged();
	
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
				// The factory requires IdChangeInfo because the column is non-nullable. This
				// setter still does not touch the C_ChangeInfo navigation reference.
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
				OnIDOuterChanging(value);
				ReportPropertyChanging("IDOuter");
				// IDOuter is a plain nullable integer column. No navigation property refers to it
				// in this class.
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
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> IdTJobPeriod
		{
			get
			{
				return _IdTJobPeriod;
			}
			set
			{
				OnIdTJobPeriodChanging(value);
				ReportPropertyChanging("IdTJobPeriod");
				// IdTJobPeriod is the scalar that sits beside the pms_TJobPeriod reference. This
				// setter only writes and reports the scalar. Any matching between the two is left
				// to Entity Framework's relationship handling.
				_IdTJobPeriod = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdTJobPeriod");
				OnIdTJobPeriodChanged();
			}
		}
		private Nullable<global::System.Int32> _IdTJobPeriod;
		partial void OnIdTJobPeriodChanging(Nullable<global::System.Int32> value);
		partial void OnIdTJobPeriodChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> Period_year
		{
			get
			{
				return _Period_year;
			}
			set
			{
				OnPeriod_yearChanging(value);
				ReportPropertyChanging("Period_year");
				// No range check is applied to any date part. For example, assigning Period_year =
				// -1 passes through SetValidValue unchanged and is reported as a change.
				_Period_year = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Period_year");
				OnPeriod_yearChanged();
			}
		}
		private Nullable<global::System.Int32> _Period_year;
		partial void OnPeriod_yearChanging(Nullable<global::System.Int32> value);
		partial void OnPeriod_yearChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> Period_month
		{
			get
			{
				return _Period_month;
			}
			set
			{
				OnPeriod_monthChanging(value);
				ReportPropertyChanging("Period_month");
				// Month values are not validated here. Setting Period_month = 13 is stored as 13,
				// and only a partial OnPeriod_monthChanging implementation or the database could
				// refuse it.
				_Period_month = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Period_month");
				OnPeriod_monthChanged();
			}
		}
		private Nullable<global::System.Int32> _Period_month;
		partial void OnPeriod_monthChanging(Nullable<global::System.Int32> value);
		partial void OnPeriod_monthChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> Period_day
		{
			get
			{
				return _Period_day;
			}
			set
			{
				OnPeriod_dayChanging(value);
				ReportPropertyChanging("Period_day");
				// Period_day is independent of the month. Setting Period_month = 2 and Period_day
				// = 31 produces no error in this class.
				_Period_day = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Period_day");
				OnPeriod_dayChanged();
			}
		}
		private Nullable<global::System.Int32> _Period_day;
		partial void OnPeriod_dayChanging(Nullable<global::System.Int32> value);
		partial void OnPeriod_dayChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> Notification_year
		{
			get
			{
				return _Notification_year;
			}
			set
			{
				OnNotification_yearChanging(value);
				ReportPropertyChanging("Notification_year");
				// Notification_year is set on its own. Changing it does not recompute Notification
				// or the other notification parts.
				_Notification_year = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Notification_year");
				OnNotification_yearChanged();
			}
		}
		private Nullable<global::System.Int32> _Notification_year;
		partial void OnNotification_yearChanging(Nullable<global::System.Int32> value);
		partial void OnNotification_yearChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> Notification_month
		{
			get
			{
				return _Notification_month;
			}
			set
			{
				OnNotification_monthChanging(value);
				ReportPropertyChanging("Notification_month");
				// Like Period_month, this accepts any integer or null without checking range.
				_Notification_month = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Notification_month");
				OnNotification_monthChanged();
			}
		}
		private Nullable<global::System.Int32> _Notification_month;
		partial void OnNotification_monthChanging(Nullable<global::System.Int32> value);
		partial void OnNotification_monthChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> Notification_day
		{
			get
			{
				return _Notification_day;
			}
			set
			{
				OnNotification_dayChanging(value);
				ReportPropertyChanging("Notification_day");
				// This is the last scalar setter. The same hook-and-report order applies here as
				// in every other setter.
				_Notification_day = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Notification_day");
				OnNotification_dayChanged();
			}
		}
		private Nullable<global::System.Int32> _Notification_day;
		partial void OnNotification_dayChanging(Nullable<global::System.Int32> value);
		partial void OnNotification_dayChanged();

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPeriod_pms_Job", "pms_Job")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public DBServices.EDM.pms_Job pms_Job
		{
			get
			{
				// Returns the related job held by the reference. It is null when no job is
				// related, or when the job has not been loaded into the context.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_Job>("ShipManager.FK_pms_JobPeriod_pms_Job", "pms_Job").Value;
			}
			// Assigning through Value changes the relationship in the tracker. Assigning null
			// removes it.
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_Job>("ShipManager.FK_pms_JobPeriod_pms_Job", "pms_Job").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<DBServices.EDM.pms_Job> pms_JobReference
		{
			get
			{
				// Returns the EntityReference object itself, not the job. Callers use it to check
				// IsLoaded or to call Load before reading pms_Job. The association and role
				// strings must match the ShipManager model exactly, or the lookup fails at run
				// time.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_Job>("ShipManager.FK_pms_JobPeriod_pms_Job", "pms_Job");
			}
			set
			{
				// A null value is ignored and the existing reference stays in place. A non-null
				// value is handed to InitializeRelatedReference, the path a serializer uses to
				// supply a deserialized reference.
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.pms_Job>("ShipManager.FK_pms_JobPeriod_pms_Job", "pms_Job", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPeriod_pms_Object_Counter", "pms_Object_Counter")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public DBServices.EDM.pms_Object_Counter pms_Object_Counter
		{
			get
			{
				// Returns the related counter through the FK_pms_JobPeriod_pms_Object_Counter
				// association. It is null when there is none or when it is not loaded.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_Object_Counter>("ShipManager.FK_pms_JobPeriod_pms_Object_Counter", "pms_Object_Counter").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_Object_Counter>("ShipManager.FK_pms_JobPeriod_pms_Object_Counter", "pms_Object_Counter").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<DBServices.EDM.pms_Object_Counter> pms_Object_CounterReference
		{
			get
			{
				// Exposes the counter's EntityReference so callers can load it explicitly. The
				// getter only asks the RelationshipManager for the reference and never loads
				// anything itself.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_Object_Counter>("ShipManager.FK_pms_JobPeriod_pms_Object_Counter", "pms_Object_Counter");
			}
			set
			{
				// As with the other reference setters, null is skipped rather than clearing the
				// association.
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.pms_Object_Counter>("ShipManager.FK_pms_JobPeriod_pms_Object_Counter", "pms_Object_Counter", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPeriod_pms_TJobPeriod", "pms_TJobPeriod")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public DBServices.EDM.pms_TJobPeriod pms_TJobPeriod
		{
			get
			{
				// This is the many side of FK_pms_JobPeriod_pms_TJobPeriod. Setting it puts this
				// period into that pms_TJobPeriod's pms_JobPeriods collection, because both
				// properties use the same association and role names.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_TJobPeriod>("ShipManager.FK_pms_JobPeriod_pms_TJobPeriod", "pms_TJobPeriod").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_TJobPeriod>("ShipManager.FK_pms_JobPeriod_pms_TJobPeriod", "pms_TJobPeriod").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<DBServices.EDM.pms_TJobPeriod> pms_TJobPeriodReference
		{
			get
			{
				// Returns the reference that pms_TJobPeriod.pms_JobPeriods pairs with. Loading
				// through it fills the value read by the pms_TJobPeriod getter.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_TJobPeriod>("ShipManager.FK_pms_JobPeriod_pms_TJobPeriod", "pms_TJobPeriod");
			}
			set
			{
				// This ignores null. To detach the template period, set pms_TJobPeriod to null,
				// not this property.
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.pms_TJobPeriod>("ShipManager.FK_pms_JobPeriod_pms_TJobPeriod", "pms_TJobPeriod", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPeriod_pms_ChangeInfo1", "C_ChangeInfo")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public DBServices.EDM.C_ChangeInfo C_ChangeInfo
		{
			get
			{
				// Uses the association FK_pms_JobPeriod_pms_ChangeInfo1, which is distinct from
				// the one pms_TJobPeriod uses for its own C_ChangeInfo. The two classes never
				// share a change-info relationship object.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobPeriod_pms_ChangeInfo1", "C_ChangeInfo").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobPeriod_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<DBServices.EDM.C_ChangeInfo> C_ChangeInfoReference
		{
			get
			{
				// Returns the change-info EntityReference for explicit loading. The association
				// name here must stay identical to the one in the getter and setter above.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobPeriod_pms_ChangeInfo1", "C_ChangeInfo");
			}
			set
			{
				// A null assignment leaves the current change-info reference in place.
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_JobPeriod_pms_ChangeInfo1", "C_ChangeInfo", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPeriod_OldCopy_pms_JobPeriod", "pms_JobPeriod_OldCopy")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityCollection<DBServices.EDM.pms_JobPeriod_OldCopy> pms_JobPeriod_OldCopies
		{
			get
			{
				// Returns the collection end of FK_pms_JobPeriod_OldCopy_pms_JobPeriod. The same
				// RelationshipManager tracks it, so adding or removing pms_JobPeriod_OldCopy items
				// changes their link to this period.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DBServices.EDM.pms_JobPeriod_OldCopy>("ShipManager.FK_pms_JobPeriod_OldCopy_pms_JobPeriod", "pms_JobPeriod_OldCopy");
			}
			set
			{
				// A null collection is ignored. A non-null one is passed to
				// InitializeRelatedCollection, as happens when a serializer supplies the
				// collection.
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DBServices.EDM.pms_JobPeriod_OldCopy>("ShipManager.FK_pms_JobPeriod_OldCopy_pms_JobPeriod", "pms_JobPeriod_OldCopy", value);
				}
			}
		}

		#endregion

	}

	#endregion

	#region pms_TJobPeriod

	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_TJobPeriod")]
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
	public partial class pms_TJobPeriod : global::System.Data.Objects.DataClasses.EntityObject, IPMS_JobPeriodEntity, IPMS_JobNotifyEntity
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new pms_TJobPeriod object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="idTJob">Initial value of the IdTJob property.</param>
		/// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
		public static pms_TJobPeriod Createpms_TJobPeriod(global::System.Int32 id, global::System.Int32 idTJob, global::System.Int32 idChangeInfo)
		{
			// This factory mirrors Createpms_JobPeriod but takes IdTJob instead of IdJob. Every
			// nullable field stays null and no relationship is set.
			pms_TJobPeriod pms_TJobPeriod = new pms_TJobPeriod();
			pms_TJobPeriod.Id = id;
			pms_TJobPeriod.IdTJob = idTJob;
			pms_TJobPeriod.IdChangeInfo = idChangeInfo;
			return pms_TJobPeriod;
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
				// This equality check keeps reassigning the same key from reaching Entity
				// Framework's refusal to change a key on a tracked object.
				if (_Id != value)
				{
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
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Int32 IdTJob
		{
			get
			{
				return _IdTJob;
			}
			set
			{
				// There is no equality check, so reassigning the current IdTJob still reports a
				// change. The pms_TJob reference is not touched by this setter.
				OnIdTJobChanging(value);
				ReportPropertyChanging("IdTJob");
				_IdTJob = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdTJob");
				OnIdTJobChanged();
			}
		}
		private global::System.Int32 _IdTJob;
		partial void OnIdTJobChanging(global::System.Int32 value);
		partial void OnIdTJobChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> IdCounterType
		{
			get
			{
				return _IdCounterType;
			}
			set
			{
				// IdCounterType is the scalar beside the pms_CounterType navigation. Null is
				// allowed and passes through SetValidValue unchanged.
				OnIdCounterTypeChanging(value);
				ReportPropertyChanging("IdCounterType");
				_IdCounterType = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdCounterType");
				OnIdCounterTypeChanged();
			}
		}
		private Nullable<global::System.Int32> _IdCounterType;
		partial void OnIdCounterTypeChanging(Nullable<global::System.Int32> value);
		partial void OnIdCounterTypeChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Decimal> Period
		{
			get
			{
				return _Period;
			}
			set
			{
				OnPeriodChanging(value);
				ReportPropertyChanging("Period");
				// The same decimal Period column as on pms_JobPeriod. Here too it is independent
				// of the year, month and day fields.
				_Period = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Period");
				OnPeriodChanged();
			}
		}
		private Nullable<global::System.Decimal> _Period;
		partial void OnPeriodChanging(Nullable<global::System.Decimal> value);
		partial void OnPeriodChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Decimal> Notification
		{
			get
			{
				return _Notification;
			}
			set
			{
				OnNotificationChanging(value);
				ReportPropertyChanging("Notification");
				// Notification is stored apart from its split parts. Setting it does not update
				// Notification_year, _month or _day.
				_Notification = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Notification");
				OnNotificationChanged();
			}
		}
		private Nullable<global::System.Decimal> _Notification;
		partial void OnNotificationChanging(Nullable<global::System.Decimal> value);
		partial void OnNotificationChanged();
	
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
				OnIdChangeInfoChanging(value);
				ReportPropertyChanging("IdChangeInfo");
				// This is non-nullable, which is why the factory takes it as an argument.
				_IdChangeInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdChangeInfo");
				OnIdChangeInfoChanged();
			}
		}
		private global::System.Int32 _IdChangeInfo;
		partial void OnIdChangeInfoChanging(global::System.Int32 value);
		partial void OnIdChangeInfoChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> Period_year
		{
			get
			{
				return _Period_year;
			}
			set
			{
				OnPeriod_yearChanging(value);
				ReportPropertyChanging("Period_year");
				// Period_year accepts any integer or null without a range check.
				_Period_year = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Period_year");
				OnPeriod_yearChanged();
			}
		}
		private Nullable<global::System.Int32> _Period_year;
		partial void OnPeriod_yearChanging(Nullable<global::System.Int32> value);
		partial void OnPeriod_yearChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> Period_month
		{
			get
			{
				return _Period_month;
			}
			set
			{
				OnPeriod_monthChanging(value);
				ReportPropertyChanging("Period_month");
				// Period_month is not validated. A value such as 0 or 13 is stored as given.
				_Period_month = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Period_month");
				OnPeriod_monthChanged();
			}
		}
		private Nullable<global::System.Int32> _Period_month;
		partial void OnPeriod_monthChanging(Nullable<global::System.Int32> value);
		partial void OnPeriod_monthChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> Period_day
		{
			get
			{
				return _Period_day;
			}
			set
			{
				OnPeriod_dayChanging(value);
				ReportPropertyChanging("Period_day");
				// Period_day is not checked against Period_month or Period_year.
				_Period_day = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Period_day");
				OnPeriod_dayChanged();
			}
		}
		private Nullable<global::System.Int32> _Period_day;
		partial void OnPeriod_dayChanging(Nullable<global::System.Int32> value);
		partial void OnPeriod_dayChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> Notification_year
		{
			get
			{
				return _Notification_year;
			}
			set
			{
				OnNotification_yearChanging(value);
				ReportPropertyChanging("Notification_year");
				// Notification_year is a separate nullable column, updated only by this setter.
				_Notification_year = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Notification_year");
				OnNotification_yearChanged();
			}
		}
		private Nullable<global::System.Int32> _Notification_year;
		partial void OnNotification_yearChanging(Nullable<global::System.Int32> value);
		partial void OnNotification_yearChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> Notification_month
		{
			get
			{
				return _Notification_month;
			}
			set
			{
				OnNotification_monthChanging(value);
				ReportPropertyChanging("Notification_month");
				// Notification_month takes any integer. The only way to refuse a value in this
				// class is a partial OnNotification_monthChanging implementation that throws.
				_Notification_month = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Notification_month");
				OnNotification_monthChanged();
			}
		}
		private Nullable<global::System.Int32> _Notification_month;
		partial void OnNotification_monthChanging(Nullable<global::System.Int32> value);
		partial void OnNotification_monthChanged();
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public Nullable<global::System.Int32> Notification_day
		{
			get
			{
				return _Notification_day;
			}
			set
			{
				OnNotification_dayChanging(value);
				ReportPropertyChanging("Notification_day");
				// This is the last scalar property of pms_TJobPeriod. It uses the same five-step
				// setter order as the rest.
				_Notification_day = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Notification_day");
				OnNotification_dayChanged();
			}
		}
		private Nullable<global::System.Int32> _Notification_day;
		partial void OnNotification_dayChanging(Nullable<global::System.Int32> value);
		partial void OnNotification_dayChanged();

		#endregion

		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJobPeriod_pms_CounterType", "pms_CounterType")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public DBServices.EDM.pms_CounterType pms_CounterType
		{
			get
			{
				// Returns the counter type through FK_pms_TJobPeriod_pms_CounterType. It is null
				// if none is related or none has been loaded.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_CounterType>("ShipManager.FK_pms_TJobPeriod_pms_CounterType", "pms_CounterType").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_CounterType>("ShipManager.FK_pms_TJobPeriod_pms_CounterType", "pms_CounterType").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<DBServices.EDM.pms_CounterType> pms_CounterTypeReference
		{
			get
			{
				// Returns the reference object so callers can call Load or check IsLoaded before
				// reading pms_CounterType.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_CounterType>("ShipManager.FK_pms_TJobPeriod_pms_CounterType", "pms_CounterType");
			}
			set
			{
				// A null reference assignment is skipped, so the relationship is kept.
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.pms_CounterType>("ShipManager.FK_pms_TJobPeriod_pms_CounterType", "pms_CounterType", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobPeriod_pms_TJobPeriod", "pms_JobPeriod")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityCollection<DBServices.EDM.pms_JobPeriod> pms_JobPeriods
		{
			get
			{
				// Returns the one side of FK_pms_JobPeriod_pms_TJobPeriod, holding every
				// pms_JobPeriod that points at this template. Adding a period here sets that
				// period's pms_TJobPeriod reference, and removing it clears that reference.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DBServices.EDM.pms_JobPeriod>("ShipManager.FK_pms_JobPeriod_pms_TJobPeriod", "pms_JobPeriod");
			}
			set
			{
				// A null collection is ignored. Otherwise InitializeRelatedCollection adopts the
				// supplied collection for this association.
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DBServices.EDM.pms_JobPeriod>("ShipManager.FK_pms_JobPeriod_pms_TJobPeriod", "pms_JobPeriod", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJobPeriod_pms_TJob", "pms_TJob")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public DBServices.EDM.pms_TJob pms_TJob
		{
			get
			{
				// Returns the owning pms_TJob through FK_pms_TJobPeriod_pms_TJob. It is null until
				// that job is related and loaded.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_TJob>("ShipManager.FK_pms_TJobPeriod_pms_TJob", "pms_TJob").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_TJob>("ShipManager.FK_pms_TJobPeriod_pms_TJob", "pms_TJob").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<DBServices.EDM.pms_TJob> pms_TJobReference
		{
			get
			{
				// Returns the EntityReference for the owning pms_TJob. Reading it never loads data
				// by itself.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_TJob>("ShipManager.FK_pms_TJobPeriod_pms_TJob", "pms_TJob");
			}
			set
			{
				// Null is ignored here as well. Clearing the owning job has to go through the
				// pms_TJob property.
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.pms_TJob>("ShipManager.FK_pms_TJobPeriod_pms_TJob", "pms_TJob", value);
				}
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore()]
		[global::System.Xml.Serialization.SoapIgnore()]
		[global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_TJobPeriod_pms_ChangeInfo1", "C_ChangeInfo")]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public DBServices.EDM.C_ChangeInfo C_ChangeInfo
		{
			get
			{
				// Uses FK_pms_TJobPeriod_pms_ChangeInfo1, which is separate from the change-info
				// association on pms_JobPeriod.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_TJobPeriod_pms_ChangeInfo1", "C_ChangeInfo").Value;
			}
			set
			{
				((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_TJobPeriod_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::System.Runtime.Serialization.DataMemberAttribute()]
		public global::System.Data.Objects.DataClasses.EntityReference<DBServices.EDM.C_ChangeInfo> C_ChangeInfoReference
		{
			get
			{
				// Returns the change-info reference for explicit loading. It must name the same
				// association and role as the getter and setter above.
				return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_TJobPeriod_pms_ChangeInfo1", "C_ChangeInfo");
			}
			set
			{
				// A null reference is skipped and the current change-info link stays as it was.
				if ((value != null))
				{
					((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_TJobPeriod_pms_ChangeInfo1", "C_ChangeInfo", value);
				}
			}
		}

		#endregion

	}

	#endregion

	#endregion

}

#pragma warning restore 1591
