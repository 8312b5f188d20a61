/*
 * Defines the ShipManager model's ch_ModeUsedInDay entity, which records a Day together with
 * optional ship and mode ids and a required change-info id. Each scalar setter reports the change
 * to the base EntityObject around the field write, so a tracking context marks the property as
 * modified. Two navigation references, to C_ChangeInfo and to ch_Mode, are resolved through the
 * RelationshipManager by relationship name. ch_Mode exposes the other end of the mode relationship
 * as its ch_ModeUsedInDays collection.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Data.EntityClient;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;
namespace DBServices.EDM
{
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityType(NamespaceName="ShipManager", Name="ch_ModeUsedInDay")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public class ch_ModeUsedInDay : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new ch_ModeUsedInDay object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="day">Initial value of the Day property.</param>
		/// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
		public static ch_ModeUsedInDay Createch_ModeUsedInDay(global::System.Int32 id, global::System.DateTime day, global::System.Int32 idChangeInfo)
		{
			// Only Id, Day and IdChangeInfo are required, so IdShip, IdMode and IDOuter start as
			// null. Called with id 0, the Id setter finds the field already 0 and raises no
			// notification for it.
			ch_ModeUsedInDay ch_ModeUsedInDay = new ch_ModeUsedInDay();
			ch_ModeUsedInDay.Id = id;
			ch_ModeUsedInDay.Day = day;
			ch_ModeUsedInDay.IdChangeInfo = idChangeInfo;
			return ch_ModeUsedInDay;
		}
		#endregion
		#region Primitive Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 Id
		{
			get
			{
				return _Id;
			}
			set
			{
				// Assigning the current key value does nothing. Only a real key change goes
				// through ReportPropertyChanging, where a tracked entity's key cannot be altered.
				if (_Id != value)
				{
					ReportPropertyChanging("Id");
					_Id = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("Id");
				}
			}
		}
		private global::System.Int32 _Id;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int32> IdShip
		{
			get
			{
				return _IdShip;
			}
			set
			{
				ReportPropertyChanging("IdShip");
				_IdShip = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdShip");
			}
		}
		private Nullable<global::System.Int32> _IdShip;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int32> IdMode
		{
			get
			{
				return _IdMode;
			}
			set
			{
				// IdMode is nullable here, while ch_PersonGraph declares its IdMode as a required
				// int. This setter does not touch the ch_Mode reference below, and that
				// reference's setter does not change this field.
				ReportPropertyChanging("IdMode");
				_IdMode = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdMode");
			}
		}
		private Nullable<global::System.Int32> _IdMode;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.DateTime Day
		{
			get
			{
				return _Day;
			}
			set
			{
				ReportPropertyChanging("Day");
				// DateTime is a value type, so this property can never be null. A new instance
				// holds DateTime.MinValue until Day is assigned, and the factory always sets it.
				_Day = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Day");
			}
		}
		private global::System.DateTime _Day;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int32> IDOuter
		{
			get
			{
				return _IDOuter;
			}
			set
			{
				ReportPropertyChanging("IDOuter");
				_IDOuter = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IDOuter");
			}
		}
		private Nullable<global::System.Int32> _IDOuter;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 IdChangeInfo
		{
			get
			{
				return _IdChangeInfo;
			}
			set
			{
				ReportPropertyChanging("IdChangeInfo");
				_IdChangeInfo = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdChangeInfo");
			}
		}
		private global::System.Int32 _IdChangeInfo;
		#endregion
		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_ModeUsedInDay__ChangeInfo", "C_ChangeInfo")]
		public C_ChangeInfo C_ChangeInfo
		{
			get
			{
				// Yields null when the related C_ChangeInfo has not been attached or loaded, even
				// if IdChangeInfo holds a non-zero id.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_ModeUsedInDay__ChangeInfo", "C_ChangeInfo").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_ModeUsedInDay__ChangeInfo", "C_ChangeInfo").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<C_ChangeInfo> C_ChangeInfoReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_ModeUsedInDay__ChangeInfo", "C_ChangeInfo");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_ModeUsedInDay__ChangeInfo", "C_ChangeInfo", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_ModeUsedInDay_ch_Mode", "ch_Mode")]
		public ch_Mode ch_Mode
		{
			get
			{
				// Looks up the same relationship name that ch_Mode uses for its ch_ModeUsedInDays
				// collection, so setting a mode here and adding this record to that mode's
				// collection act on one relationship.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_Mode>("ShipManager.FK_ch_ModeUsedInDay_ch_Mode", "ch_Mode").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_Mode>("ShipManager.FK_ch_ModeUsedInDay_ch_Mode", "ch_Mode").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<ch_Mode> ch_ModeReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_Mode>("ShipManager.FK_ch_ModeUsedInDay_ch_Mode", "ch_Mode");
			}
			set
			{
				// A null value is dropped without effect. A non-null reference is handed to
				// InitializeRelatedReference, which is meant for attaching a deserialized
				// reference object.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ch_Mode>("ShipManager.FK_ch_ModeUsedInDay_ch_Mode", "ch_Mode", value);
				}
			}
		}
		#endregion
	}
}
