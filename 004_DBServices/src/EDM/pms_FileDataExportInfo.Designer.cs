namespace DBServices.EDM
{
	using System;
	using System.Data.EntityClient;
	using System.Data.Objects;
	using System.Data.Objects.DataClasses;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	using System.ComponentModel;
	
	/// <summary>
	/// There are no comments for ShipManager.pms_FileDataExportInfo in the schema.
	/// </summary>
	/// <KeyProperties>
	/// Id
	/// </KeyProperties>
	[EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_FileDataExportInfo")]
	[DataContractAttribute(IsReference=true)]
	[Serializable()]
	public class pms_FileDataExportInfo : EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new pms_FileDataExportInfo object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="idShip">Initial value of the IdShip property.</param>
		/// <param name="idFileInfo">Initial value of the IdFileInfo property.</param>
		/// <param name="lastExportDate">Initial value of the LastExportDate property.</param>
		public static pms_FileDataExportInfo Createpms_FileDataExportInfo(global::System.Int32 id, global::System.Int32 idShip, global::System.Int32 idFileInfo, global::System.DateTime lastExportDate)
		{
			pms_FileDataExportInfo pms_FileDataExportInfo = new pms_FileDataExportInfo();
			pms_FileDataExportInfo.Id = id;
			pms_FileDataExportInfo.IdShip = idShip;
			pms_FileDataExportInfo.IdFileInfo = idFileInfo;
			pms_FileDataExportInfo.LastExportDate = lastExportDate;
			return pms_FileDataExportInfo;
		}

		#endregion

		#region Primitive Properties
		
		/// <summary>
		/// There are no comments for Id in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 Id
		{
			get
			{
				return _Id;
			}
			set
			{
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
		/// There are no comments for IdShip in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 IdShip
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
		private global::System.Int32 _IdShip;
		
		/// <summary>
		/// There are no comments for IdFileInfo in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 IdFileInfo
		{
			get
			{
				return _IdFileInfo;
			}
			set
			{
				ReportPropertyChanging("IdFileInfo");
				_IdFileInfo = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdFileInfo");
			}
		}
		private global::System.Int32 _IdFileInfo;
		
		/// <summary>
		/// There are no comments for LastExportDate in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.DateTime LastExportDate
		{
			get
			{
				return _LastExportDate;
			}
			set
			{
				ReportPropertyChanging("LastExportDate");
				_LastExportDate = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("LastExportDate");
			}
		}
		private global::System.DateTime _LastExportDate;

		#endregion

		#region Navigation Properties
		
		/// <summary>
		/// There are no comments for pms_FileInfo in the schema.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileDataExportInfo__FileInfo", "pms_FileInfo")]
		public pms_FileInfo pms_FileInfo
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_pms_FileDataExportInfo__FileInfo", "pms_FileInfo").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_pms_FileDataExportInfo__FileInfo", "pms_FileInfo").Value = value;
			}
		}
		/// <summary>
		/// There are no comments for pms_FileInfo in the schema.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<pms_FileInfo> pms_FileInfoReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfo>("ShipManager.FK_pms_FileDataExportInfo__FileInfo", "pms_FileInfo");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_FileInfo>("ShipManager.FK_pms_FileDataExportInfo__FileInfo", "pms_FileInfo", value);
				}
			}
		}

		#endregion
	}
}
