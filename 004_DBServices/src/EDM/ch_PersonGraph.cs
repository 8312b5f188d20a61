/*
 * Defines the ShipManager model's ch_PersonGraph entity, which ties a person-term id and a mode id
 * to a required string Value, plus an optional IDOuter and a required change-info id. Scalar
 * setters wrap every field write in ReportPropertyChanging and ReportPropertyChanged so the change
 * tracker sees each assignment. Three navigation references, to C_ChangeInfo, ch_Mode and
 * ch_PersonTerm, are fetched from the RelationshipManager by relationship name and role. The
 * ch_Mode relationship matches the ch_PersonGraph collection on ch_Mode.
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
	[EdmEntityType(NamespaceName="ShipManager", Name="ch_PersonGraph")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public class ch_PersonGraph : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
	{
		#region Factory Method
	
		/// <summary>
		/// Create a new ch_PersonGraph object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="idPersonTerm">Initial value of the IdPersonTerm property.</param>
		/// <param name="idMode">Initial value of the IdMode property.</param>
		/// <param name="value">Initial value of the Value property.</param>
		/// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
		public static ch_PersonGraph Createch_PersonGraph(global::System.Int32 id, global::System.Int32 idPersonTerm, global::System.Int32 idMode, global::System.String value, global::System.Int32 idChangeInfo)
		{
			// Sets every non-nullable property, leaving only IDOuter null. The Value setter runs
			// before IdChangeInfo is assigned, so a null value makes the factory throw at that
			// point and no instance is returned.
			ch_PersonGraph ch_PersonGraph = new ch_PersonGraph();
			ch_PersonGraph.Id = id;
			ch_PersonGraph.IdPersonTerm = idPersonTerm;
			ch_PersonGraph.IdMode = idMode;
			ch_PersonGraph.Value = value;
			ch_PersonGraph.IdChangeInfo = idChangeInfo;
			return ch_PersonGraph;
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
				// Setting the key to its current value is skipped. Any other value is reported as
				// a key change, which a tracking context rejects for an attached entity.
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
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 IdPersonTerm
		{
			get
			{
				return _IdPersonTerm;
			}
			set
			{
				ReportPropertyChanging("IdPersonTerm");
				// The id is stored as given. The ch_PersonTerm reference is resolved on its own,
				// and nothing in this class copies one into the other.
				_IdPersonTerm = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdPersonTerm");
			}
		}
		private global::System.Int32 _IdPersonTerm;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 IdMode
		{
			get
			{
				return _IdMode;
			}
			set
			{
				// A required int, so 0 is the default on a new object. Assigning it does not
				// change the ch_Mode navigation reference, and that reference does not change this
				// field.
				ReportPropertyChanging("IdMode");
				_IdMode = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdMode");
			}
		}
		private global::System.Int32 _IdMode;
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.String Value
		{
			get
			{
				return _Value;
			}
			set
			{
				ReportPropertyChanging("Value");
				// SetValidValue with false rejects null, so Value must hold a string, though it
				// may be empty. Because ReportPropertyChanging has already run when the exception
				// is thrown, the tracker has seen a changing notification with no matching changed
				// one.
				_Value = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Value");
			}
		}
		private global::System.String _Value;
	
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
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_PersonGraph__ChangeInfo", "C_ChangeInfo")]
		public C_ChangeInfo C_ChangeInfo
		{
			get
			{
				// Returns null when no C_ChangeInfo is attached or loaded for this record.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_PersonGraph__ChangeInfo", "C_ChangeInfo").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_PersonGraph__ChangeInfo", "C_ChangeInfo").Value = value;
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
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_PersonGraph__ChangeInfo", "C_ChangeInfo");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_PersonGraph__ChangeInfo", "C_ChangeInfo", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_PersonGraph_ch_Mode", "ch_Mode")]
		public ch_Mode ch_Mode
		{
			get
			{
				// Each read asks the RelationshipManager for the reference again and returns its
				// Value. The relationship name matches the one on ch_Mode's ch_PersonGraph
				// collection.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_Mode>("ShipManager.FK_ch_PersonGraph_ch_Mode", "ch_Mode").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_Mode>("ShipManager.FK_ch_PersonGraph_ch_Mode", "ch_Mode").Value = value;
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
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_Mode>("ShipManager.FK_ch_PersonGraph_ch_Mode", "ch_Mode");
			}
			set
			{
				// Null is ignored so an existing reference survives a null from deserialization. A
				// non-null reference object is handed to the RelationshipManager to initialize.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ch_Mode>("ShipManager.FK_ch_PersonGraph_ch_Mode", "ch_Mode", value);
				}
			}
		}
	
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_PersonGraph_ch_PersonTerm", "ch_PersonTerm")]
		public ch_PersonTerm ch_PersonTerm
		{
			get
			{
				// Uses the FK_ch_PersonGraph_ch_PersonTerm relationship with the ch_PersonTerm
				// role. Setting Value to null through this setter clears the related person term
				// on the reference.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_PersonTerm>("ShipManager.FK_ch_PersonGraph_ch_PersonTerm", "ch_PersonTerm").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_PersonTerm>("ShipManager.FK_ch_PersonGraph_ch_PersonTerm", "ch_PersonTerm").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<ch_PersonTerm> ch_PersonTermReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_PersonTerm>("ShipManager.FK_ch_PersonGraph_ch_PersonTerm", "ch_PersonTerm");
			}
			set
			{
				// As with the other Reference properties, only a non-null EntityReference is
				// passed on to InitializeRelatedReference.
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ch_PersonTerm>("ShipManager.FK_ch_PersonGraph_ch_PersonTerm", "ch_PersonTerm", value);
				}
			}
		}
		#endregion
	}
}
