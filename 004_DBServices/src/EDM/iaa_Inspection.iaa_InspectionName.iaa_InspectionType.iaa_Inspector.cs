namespace DBServices.EDM
{
	using System;
	using System.ComponentModel;
	using System.Data.Objects.DataClasses;
	using System.Runtime.Serialization;
	
	
	[Serializable()]
	[EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_Inspection")]
	[DataContract(IsReference=true)]
	public partial class iaa_Inspection : EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new iaa_Inspection object.
		/// </summary>
		/// <param name="idInsp">Initial value of the IdInsp property.</param>
		/// <param name="inspection">Initial value of the Inspection property.</param>
		/// <param name="inspType">Initial value of the InspType property.</param>
		/// <param name="isForShip">Initial value of the IsForShip property.</param>
		public static iaa_Inspection Createiaa_Inspection(global::System.Int32 idInsp, global::System.String inspection, global::System.Int32 inspType, global::System.Boolean isForShip)
		{
			iaa_Inspection iaa_Inspection = new iaa_Inspection();
			iaa_Inspection.IdInsp = idInsp;
			iaa_Inspection.Inspection = inspection;
			iaa_Inspection.InspType = inspType;
			iaa_Inspection.IsForShip = isForShip;
			return iaa_Inspection;
		}

		#endregion

		#region Primitive Properties
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMember()]
		public global::System.Int32 IdInsp
		{
			get
			{
				return _IdInsp;
			}
			set
			{
				if (_IdInsp != value)
				{
					OnIdInspChanging(value);
					ReportPropertyChanging("IdInsp");
					_IdInsp = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("IdInsp");
					OnIdInspChanged();
				}
			}
		}
		private global::System.Int32 _IdInsp;
		partial void OnIdInspChanging(global::System.Int32 value);
		partial void OnIdInspChanged();
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.String Inspection
		{
			get
			{
				return _Inspection;
			}
			set
			{
				OnInspectionChanging(value);
				ReportPropertyChanging("Inspection");
				_Inspection = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Inspection");
				OnInspectionChanged();
			}
		}
		private global::System.String _Inspection;
		partial void OnInspectionChanging(global::System.String value);
		partial void OnInspectionChanged();
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.Int32 InspType
		{
			get
			{
				return _InspType;
			}
			set
			{
				OnInspTypeChanging(value);
				ReportPropertyChanging("InspType");
				_InspType = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("InspType");
				OnInspTypeChanged();
			}
		}
		private global::System.Int32 _InspType;
		partial void OnInspTypeChanging(global::System.Int32 value);
		partial void OnInspTypeChanged();
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.Boolean IsForShip
		{
			get
			{
				return _IsForShip;
			}
			set
			{
				OnIsForShipChanging(value);
				ReportPropertyChanging("IsForShip");
				_IsForShip = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IsForShip");
				OnIsForShipChanged();
			}
		}
		private global::System.Boolean _IsForShip;
		partial void OnIsForShipChanging(global::System.Boolean value);
		partial void OnIsForShipChanged();

		#endregion
	
		#region Navigation Properties
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_Insp_InspType", "iaa_InspectionType")]
		public iaa_InspectionType iaa_InspectionType
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspectionType>("ShipManager.FK_Insp_InspType", "iaa_InspectionType").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspectionType>("ShipManager.FK_Insp_InspType", "iaa_InspectionType").Value = value;
			}
		}
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<iaa_InspectionType> iaa_InspectionTypeReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_InspectionType>("ShipManager.FK_Insp_InspType", "iaa_InspectionType");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_InspectionType>("ShipManager.FK_Insp_InspType", "iaa_InspectionType", value);
				}
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspName_Insp", "iaa_InspectionName")]
		public EntityCollection<iaa_InspectionName> iaa_InspectionNames
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_InspectionName>("ShipManager.FK_InspName_Insp", "iaa_InspectionName");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_InspectionName>("ShipManager.FK_InspName_Insp", "iaa_InspectionName", value);
				}
			}
		}

		#endregion
	}
	
	[Serializable()]
	[EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_InspectionName")]
	[DataContract(IsReference=true)]
	public partial class iaa_InspectionName : EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new iaa_InspectionName object.
		/// </summary>
		/// <param name="idInspName">Initial value of the IdInspName property.</param>
		/// <param name="idInsp">Initial value of the IdInsp property.</param>
		/// <param name="name">Initial value of the Name property.</param>
		public static iaa_InspectionName Createiaa_InspectionName(global::System.Int32 idInspName, global::System.Int32 idInsp, global::System.String name)
		{
			iaa_InspectionName iaa_InspectionName = new iaa_InspectionName();
			iaa_InspectionName.IdInspName = idInspName;
			iaa_InspectionName.IdInsp = idInsp;
			iaa_InspectionName.Name = name;
			return iaa_InspectionName;
		}

		#endregion

		#region Primitive Properties
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMember()]
		public global::System.Int32 IdInspName
		{
			get
			{
				return _IdInspName;
			}
			set
			{
				if (_IdInspName != value)
				{
					OnIdInspNameChanging(value);
					ReportPropertyChanging("IdInspName");
					_IdInspName = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("IdInspName");
					OnIdInspNameChanged();
				}
			}
		}
		private global::System.Int32 _IdInspName;
		partial void OnIdInspNameChanging(global::System.Int32 value);
		partial void OnIdInspNameChanged();
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.Int32 IdInsp
		{
			get
			{
				return _IdInsp;
			}
			set
			{
				OnIdInspChanging(value);
				ReportPropertyChanging("IdInsp");
				_IdInsp = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdInsp");
				OnIdInspChanged();
			}
		}
		private global::System.Int32 _IdInsp;
		partial void OnIdInspChanging(global::System.Int32 value);
		partial void OnIdInspChanged();
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.String Name
		{
			get
			{
				return _Name;
			}
			set
			{
				OnNameChanging(value);
				ReportPropertyChanging("Name");
				_Name = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Name");
				OnNameChanged();
			}
		}
		private global::System.String _Name;
		partial void OnNameChanging(global::System.String value);
		partial void OnNameChanged();
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public Nullable<global::System.Int32> IdQuestionnaire
		{
			get
			{
				return _IdQuestionnaire;
			}
			set
			{
				OnIdQuestionnaireChanging(value);
				ReportPropertyChanging("IdQuestionnaire");
				_IdQuestionnaire = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdQuestionnaire");
				OnIdQuestionnaireChanged();
			}
		}
		private Nullable<global::System.Int32> _IdQuestionnaire;
		partial void OnIdQuestionnaireChanging(Nullable<global::System.Int32> value);
		partial void OnIdQuestionnaireChanged();

		#endregion
	
		#region Navigation Properties
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspComp_InspName", "iaa_InspCompany")]
		public EntityCollection<iaa_InspCompany> iaa_InspCompanies
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_InspCompany>("ShipManager.FK_InspComp_InspName", "iaa_InspCompany");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_InspCompany>("ShipManager.FK_InspComp_InspName", "iaa_InspCompany", value);
				}
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspName_Insp", "iaa_Inspection")]
		public iaa_Inspection iaa_Inspection
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Inspection>("ShipManager.FK_InspName_Insp", "iaa_Inspection").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Inspection>("ShipManager.FK_InspName_Insp", "iaa_Inspection").Value = value;
			}
		}
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<iaa_Inspection> iaa_InspectionReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Inspection>("ShipManager.FK_InspName_Insp", "iaa_Inspection");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_Inspection>("ShipManager.FK_InspName_Insp", "iaa_Inspection", value);
				}
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspFlotInner_InspName", "iaa_InspFlotInner")]
		public EntityCollection<iaa_InspFlotInner> iaa_InspFlotInners
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_InspFlotInner>("ShipManager.FK_InspFlotInner_InspName", "iaa_InspFlotInner");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_InspFlotInner>("ShipManager.FK_InspFlotInner_InspName", "iaa_InspFlotInner", value);
				}
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspectionName_Questionnaire", "iaa_Questionnaire")]
		public iaa_Questionnaire iaa_Questionnaire
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Questionnaire>("ShipManager.FK_InspectionName_Questionnaire", "iaa_Questionnaire").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Questionnaire>("ShipManager.FK_InspectionName_Questionnaire", "iaa_Questionnaire").Value = value;
			}
		}
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<iaa_Questionnaire> iaa_QuestionnaireReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<iaa_Questionnaire>("ShipManager.FK_InspectionName_Questionnaire", "iaa_Questionnaire");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<iaa_Questionnaire>("ShipManager.FK_InspectionName_Questionnaire", "iaa_Questionnaire", value);
				}
			}
		}

		#endregion
	}
	
	[Serializable()]
	[EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_InspectionType")]
	[DataContract(IsReference=true)]
	public partial class iaa_InspectionType : EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new iaa_InspectionType object.
		/// </summary>
		/// <param name="idType">Initial value of the IdType property.</param>
		public static iaa_InspectionType Createiaa_InspectionType(global::System.Int32 idType)
		{
			iaa_InspectionType iaa_InspectionType = new iaa_InspectionType();
			iaa_InspectionType.IdType = idType;
			return iaa_InspectionType;
		}

		#endregion

		#region Primitive Properties
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMember()]
		public global::System.Int32 IdType
		{
			get
			{
				return _IdType;
			}
			set
			{
				if (_IdType != value)
				{
					OnIdTypeChanging(value);
					ReportPropertyChanging("IdType");
					_IdType = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("IdType");
					OnIdTypeChanged();
				}
			}
		}
		private global::System.Int32 _IdType;
		partial void OnIdTypeChanging(global::System.Int32 value);
		partial void OnIdTypeChanged();
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String TypeName
		{
			get
			{
				return _TypeName;
			}
			set
			{
				OnTypeNameChanging(value);
				ReportPropertyChanging("TypeName");
				_TypeName = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("TypeName");
				OnTypeNameChanged();
			}
		}
		private global::System.String _TypeName;
		partial void OnTypeNameChanging(global::System.String value);
		partial void OnTypeNameChanged();

		#endregion
	
		#region Navigation Properties
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_Insp_InspType", "iaa_Inspection")]
		public EntityCollection<iaa_Inspection> iaa_Inspections
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_Inspection>("ShipManager.FK_Insp_InspType", "iaa_Inspection");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_Inspection>("ShipManager.FK_Insp_InspType", "iaa_Inspection", value);
				}
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspFlotOuter_InspectionType", "iaa_InspFlotOuter")]
		public EntityCollection<iaa_InspFlotOuter> iaa_InspFlotOuters
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_InspFlotOuter>("ShipManager.FK_InspFlotOuter_InspectionType", "iaa_InspFlotOuter");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_InspFlotOuter>("ShipManager.FK_InspFlotOuter_InspectionType", "iaa_InspFlotOuter", value);
				}
			}
		}

		#endregion
	}
	
	[Serializable()]
	[EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="iaa_Inspector")]
	[DataContract(IsReference=true)]
	public partial class iaa_Inspector : EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new iaa_Inspector object.
		/// </summary>
		/// <param name="idInspector">Initial value of the IdInspector property.</param>
		/// <param name="name">Initial value of the Name property.</param>
		/// <param name="num">Initial value of the Num property.</param>
		public static iaa_Inspector Createiaa_Inspector(global::System.Int32 idInspector, global::System.String name, global::System.String num)
		{
			iaa_Inspector iaa_Inspector = new iaa_Inspector();
			iaa_Inspector.IdInspector = idInspector;
			iaa_Inspector.Name = name;
			iaa_Inspector.Num = num;
			return iaa_Inspector;
		}

		#endregion

		#region Primitive Properties
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMember()]
		public global::System.Int32 IdInspector
		{
			get
			{
				return _IdInspector;
			}
			set
			{
				if (_IdInspector != value)
				{
					OnIdInspectorChanging(value);
					ReportPropertyChanging("IdInspector");
					_IdInspector = StructuralObject.SetValidValue(value);
					ReportPropertyChanged("IdInspector");
					OnIdInspectorChanged();
				}
			}
		}
		private global::System.Int32 _IdInspector;
		partial void OnIdInspectorChanging(global::System.Int32 value);
		partial void OnIdInspectorChanged();
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.String Name
		{
			get
			{
				return _Name;
			}
			set
			{
				OnNameChanging(value);
				ReportPropertyChanging("Name");
				_Name = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Name");
				OnNameChanged();
			}
		}
		private global::System.String _Name;
		partial void OnNameChanging(global::System.String value);
		partial void OnNameChanged();
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMember()]
		public global::System.String Num
		{
			get
			{
				return _Num;
			}
			set
			{
				OnNumChanging(value);
				ReportPropertyChanging("Num");
				_Num = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("Num");
				OnNumChanged();
			}
		}
		private global::System.String _Num;
		partial void OnNumChanging(global::System.String value);
		partial void OnNumChanged();
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String Email
		{
			get
			{
				return _Email;
			}
			set
			{
				OnEmailChanging(value);
				ReportPropertyChanging("Email");
				_Email = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Email");
				OnEmailChanged();
			}
		}
		private global::System.String _Email;
		partial void OnEmailChanging(global::System.String value);
		partial void OnEmailChanged();
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String Tel
		{
			get
			{
				return _Tel;
			}
			set
			{
				OnTelChanging(value);
				ReportPropertyChanging("Tel");
				_Tel = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Tel");
				OnTelChanged();
			}
		}
		private global::System.String _Tel;
		partial void OnTelChanging(global::System.String value);
		partial void OnTelChanged();
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public global::System.String Info
		{
			get
			{
				return _Info;
			}
			set
			{
				OnInfoChanging(value);
				ReportPropertyChanging("Info");
				_Info = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Info");
				OnInfoChanged();
			}
		}
		private global::System.String _Info;
		partial void OnInfoChanging(global::System.String value);
		partial void OnInfoChanged();
		
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMember()]
		public Nullable<global::System.Boolean> IsForShip
		{
			get
			{
				return _IsForShip;
			}
			set
			{
				OnIsForShipChanging(value);
				ReportPropertyChanging("IsForShip");
				_IsForShip = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IsForShip");
				OnIsForShipChanged();
			}
		}
		private Nullable<global::System.Boolean> _IsForShip;
		partial void OnIsForShipChanging(Nullable<global::System.Boolean> value);
		partial void OnIsForShipChanged();

		#endregion
	
		#region Navigation Properties
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspComp_Inspector", "iaa_InspCompany")]
		public EntityCollection<iaa_InspCompany> iaa_InspCompanies
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_InspCompany>("ShipManager.FK_InspComp_Inspector", "iaa_InspCompany");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_InspCompany>("ShipManager.FK_InspComp_Inspector", "iaa_InspCompany", value);
				}
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspFlotInner_Inspector", "iaa_InspFlotInner")]
		public EntityCollection<iaa_InspFlotInner> iaa_InspFlotInners
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_InspFlotInner>("ShipManager.FK_InspFlotInner_Inspector", "iaa_InspFlotInner");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_InspFlotInner>("ShipManager.FK_InspFlotInner_Inspector", "iaa_InspFlotInner", value);
				}
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_InspFlotOuter_Inspector", "iaa_InspFlotOuter")]
		public EntityCollection<iaa_InspFlotOuter> iaa_InspFlotOuters
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_InspFlotOuter>("ShipManager.FK_InspFlotOuter_Inspector", "iaa_InspFlotOuter");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_InspFlotOuter>("ShipManager.FK_InspFlotOuter_Inspector", "iaa_InspFlotOuter", value);
				}
			}
		}
		
		[global::System.Xml.Serialization.XmlIgnoreAttribute()]
		[global::System.Xml.Serialization.SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_iaa_Access_iaa_Inspector", "iaa_Access")]
		public EntityCollection<iaa_Access> iaa_Accesses
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<iaa_Access>("ShipManager.FK_iaa_Access_iaa_Inspector", "iaa_Access");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<iaa_Access>("ShipManager.FK_iaa_Access_iaa_Inspector", "iaa_Access", value);
				}
			}
		}

		#endregion
	}
}
