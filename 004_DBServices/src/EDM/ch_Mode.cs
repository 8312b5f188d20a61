/*
 * Defines an Entity Framework entity object for the ShipManager model's ch_Mode type, holding a
 * numbered item with English and Russian names plus a change-info id. Scalar properties store
 * their values in private fields and route every assignment through the base EntityObject's change
 * reporting, so an attached context sees each edit. Navigation properties keep no fields of their
 * own; each one asks the RelationshipManager for a reference or collection by relationship name.
 * From here a mode links to one C_ChangeInfo and to many ch_ModeUsedInDay, ch_PersonGraph and
 * ch_RankGraph records, and those classes point back through the same relationship names.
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
	[EdmEntityType(NamespaceName="ShipManager", Name="ch_Mode")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public class ch_Mode : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new ch_Mode object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
		/// <param name="num">Initial value of the Num property.</param>
		/// <param name="name_en">Initial value of the Name_en property.</param>
		/// <param name="name_ru">Initial value of the Name_ru property.</param>
		public static ch_Mode Createch_Mode(global::System.Int32 id, global::System.Int32 idChangeInfo, global::System.Int32 num, global::System.String name_en, global::System.String name_ru)
		{
			// Builds a detached instance and assigns only the non-nullable properties, so IDOuter
			// stays null until set. Each assignment goes through the property setters, not the
			// fields, so string validation applies here too. For example, Createch_Mode(0, 5, 1,
			// "a", null) gets as far as Name_ru and then throws, because that setter does not
			// accept null.
			ch_Mode ch_Mode = new ch_Mode();
			ch_Mode.Id = id;
			ch_Mode.IdChangeInfo = idChangeInfo;
			ch_Mode.Num = num;
			ch_Mode.Name_en = name_en;
			ch_Mode.Name_ru = name_ru;
			return ch_Mode;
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
				// The equality check skips change reporting when the key is assigned its current
				// value. On a new object _Id starts at 0, so a factory call with id 0 reports
				// nothing for Id. A different value is reported as a key change, which the
				// framework refuses for an entity already tracked by a context.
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
		public Nullable<global::System.Int32> IDOuter
		{
			get
			{
				return _IDOuter;
			}
			set
			{
				// Unlike Id, this setter has no equality check, so assigning the same value still
				// raises the changing and changed notifications.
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
				// Holds a plain integer with no range check here; the C_ChangeInfo navigation
				// property below is resolved separately and is not updated when this value
				// changes.
				_IdChangeInfo = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdChangeInfo");
			}
		}
		private global::System.Int32 _IdChangeInfo;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 Num
		{
			get
			{
				return _Num;
			}
			set
			{
				ReportPropertyChanging("Num");
				_Num = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Num");
			}
		}
		private global::System.Int32 _Num;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.String Name_en
		{
			get
			{
				return _Name_en;
			}
			set
			{
				ReportPropertyChanging("Name_en");
				// The false argument to SetValidValue marks the string as non-nullable, so
				// assigning null throws before the field changes and before ReportPropertyChanged
				// runs. An empty string is accepted.
				_Name_en = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Name_en");
			}
		}
		private global::System.String _Name_en;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.String Name_ru
		{
			get
			{
				return _Name_ru;
			}
			set
			{
				ReportPropertyChanging("Name_ru");
				_Name_ru = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Name_ru");
			}
		}
		private global::System.String _Name_ru;
		#endregion
		#region Navigation Properties
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_Mode__ChangeInfo", "C_ChangeInfo")]
		public C_ChangeInfo C_ChangeInfo
		{
			get
			{
				// Returns the Value of the EntityReference, which is null when no related
				// C_ChangeInfo has been set or loaded. Reading this property does not load
				// anything by itself.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_Mode__ChangeInfo", "C_ChangeInfo").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_Mode__ChangeInfo", "C_ChangeInfo").Value = value;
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
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_Mode__ChangeInfo", "C_ChangeInfo");
			}
			set
			{
				// A null reference is ignored rather than clearing the relationship. This lets a
				// serializer pass null without losing the reference the RelationshipManager
				// already holds.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_Mode__ChangeInfo", "C_ChangeInfo", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_ModeUsedInDay_ch_Mode", "ch_ModeUsedInDay")]
		public EntityCollection<ch_ModeUsedInDay> ch_ModeUsedInDays
		{
			get
			{
				// The relationship name and role here must match the attribute above exactly,
				// because the RelationshipManager looks the collection up by those strings. The
				// returned collection is owned by the RelationshipManager, so callers add or
				// remove items on it instead of replacing it.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_ModeUsedInDay>("ShipManager.FK_ch_ModeUsedInDay_ch_Mode", "ch_ModeUsedInDay");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_ModeUsedInDay>("ShipManager.FK_ch_ModeUsedInDay_ch_Mode", "ch_ModeUsedInDay", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_PersonGraph_ch_Mode", "ch_PersonGraph")]
		public EntityCollection<ch_PersonGraph> ch_PersonGraph
		{
			get
			{
				// The XmlIgnore and SoapIgnore attributes leave this collection out of XML and
				// SOAP serialization, while DataMember keeps it in data-contract serialization.
				// IsReference on the class lets the back-references from ch_PersonGraph to this
				// mode serialize without looping.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_PersonGraph>("ShipManager.FK_ch_PersonGraph_ch_Mode", "ch_PersonGraph");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_PersonGraph>("ShipManager.FK_ch_PersonGraph_ch_Mode", "ch_PersonGraph", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_RankGraph_ch_Mode", "ch_RankGraph")]
		public EntityCollection<ch_RankGraph> ch_RankGraph
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_RankGraph>("ShipManager.FK_ch_RankGraph_ch_Mode", "ch_RankGraph");
			}
			set
			{
				// As with the other collections, null is skipped, so only a non-null collection
				// from deserialization is handed to the RelationshipManager.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_RankGraph>("ShipManager.FK_ch_RankGraph_ch_Mode", "ch_RankGraph", value);
				}
			}
		}
		#endregion
	}
}
