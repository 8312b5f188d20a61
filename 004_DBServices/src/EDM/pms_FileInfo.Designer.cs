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
	/// There are no comments for ShipManager.pms_FileInfo in the schema.
	/// </summary>
	/// <KeyProperties>
	/// Id
	/// </KeyProperties>
	[EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_FileInfo")]
	[DataContractAttribute(IsReference=true)]
	[Serializable()]
	public partial class pms_FileInfo : EntityObject, IC_FileInfoWithChangeInfoAndIDOuter, IC_FileInfoWithChangeInfo, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo, IC_FileInfo, IC_FileInfoWithChangeInfoFileData
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new pms_FileInfo object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="fileName">Initial value of the FileName property.</param>
		/// <param name="idFile">Initial value of the IdFile property.</param>
		/// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
		/// <param name="idChangeInfoFileData">Initial value of the IdChangeInfoFileData property.</param>
		public static pms_FileInfo Createpms_FileInfo(global::System.Int32 id, global::System.String fileName, global::System.Int32 idFile, global::System.Int32 idChangeInfo, global::System.Int32 idChangeInfoFileData)
		{
			pms_FileInfo pms_FileInfo = new pms_FileInfo();
			pms_FileInfo.Id = id;
			pms_FileInfo.FileName = fileName;
			pms_FileInfo.IdFile = idFile;
			pms_FileInfo.IdChangeInfo = idChangeInfo;
			pms_FileInfo.IdChangeInfoFileData = idChangeInfoFileData;
			return pms_FileInfo;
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
		/// There are no comments for FileName in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.String FileName
		{
			get
			{
				return _FileName;
			}
			set
			{
				ReportPropertyChanging("FileName");
				_FileName = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("FileName");
			}
		}
		private global::System.String _FileName;
		
		/// <summary>
		/// There are no comments for Description in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String Description
		{
			get
			{
				return _Description;
			}
			set
			{
				ReportPropertyChanging("Description");
				_Description = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Description");
			}
		}
		private global::System.String _Description;
		
		/// <summary>
		/// There are no comments for FileSize in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.Nullable<global::System.Int32> FileSize
		{
			get
			{
				return _FileSize;
			}
			set
			{
				ReportPropertyChanging("FileSize");
				_FileSize = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("FileSize");
			}
		}
		private Nullable<global::System.Int32> _FileSize;
		
		/// <summary>
		/// There are no comments for IdFile in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 IdFile
		{
			get
			{
				return _IdFile;
			}
			set
			{
				ReportPropertyChanging("IdFile");
				_IdFile = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdFile");
			}
		}
		private global::System.Int32 _IdFile;
		
		/// <summary>
		/// There are no comments for IdChangeInfo in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
		
		/// <summary>
		/// There are no comments for FileExtension in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String FileExtension
		{
			get
			{
				return _FileExtension;
			}
			set
			{
				ReportPropertyChanging("FileExtension");
				_FileExtension = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("FileExtension");
			}
		}
		private global::System.String _FileExtension;
		
		/// <summary>
		/// There are no comments for IdChangeInfoFileData in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 IdChangeInfoFileData
		{
			get
			{
				return _IdChangeInfoFileData;
			}
			set
			{
				ReportPropertyChanging("IdChangeInfoFileData");
				_IdChangeInfoFileData = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdChangeInfoFileData");
			}
		}
		private global::System.Int32 _IdChangeInfoFileData;
		
		/// <summary>
		/// There are no comments for IDOuter in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.Nullable<global::System.Int32> IDOuter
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

		#endregion

		#region Navigation Properties
		
		/// <summary>
		/// There are no comments for ShipManager.FK_pms_FileInfo__ChangeInfo in the schema.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileInfo__ChangeInfo", "C_ChangeInfo")]
		public C_ChangeInfo C_ChangeInfo
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileInfo__ChangeInfo", "C_ChangeInfo").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileInfo__ChangeInfo", "C_ChangeInfo").Value = value;
			}
		}
		/// <summary>
		/// There are no comments for C_ChangeInfo in the schema.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<C_ChangeInfo> C_ChangeInfoReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileInfo__ChangeInfo", "C_ChangeInfo");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileInfo__ChangeInfo", "C_ChangeInfo", value);
				}
			}
		}

		/// <summary>
		/// There are no comments for ShipManager.FK_pms_FileInfo__ChangeInfoFileData in the schema.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileInfo__ChangeInfoFileData", "C_ChangeInfo")]
		public C_ChangeInfo C_ChangeInfoFileData
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileInfo__ChangeInfoFileData", "C_ChangeInfo").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileInfo__ChangeInfoFileData", "C_ChangeInfo").Value = value;
			}
		}
		/// <summary>
		/// There are no comments for C_ChangeInfoFileData in the schema.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<C_ChangeInfo> C_ChangeInfoFileDataReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileInfo__ChangeInfoFileData", "C_ChangeInfo");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_FileInfo__ChangeInfoFileData", "C_ChangeInfo", value);
				}
			}
		}

		/// <summary>
		/// There are no comments for ShipManager.FK_pms_FileInfo_pms_File in the schema.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileInfo_pms_File", "pms_File")]
		public pms_File pms_File
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_File>("ShipManager.FK_pms_FileInfo_pms_File", "pms_File").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_File>("ShipManager.FK_pms_FileInfo_pms_File", "pms_File").Value = value;
			}
		}
		/// <summary>
		/// There are no comments for pms_File in the schema.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<pms_File> pms_FileReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_File>("ShipManager.FK_pms_FileInfo_pms_File", "pms_File");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_File>("ShipManager.FK_pms_FileInfo_pms_File", "pms_File", value);
				}
			}
		}

		/// <summary>
		/// There are no comments for ShipManager.FK_pms_Requisition_File_pms_FileInfo in the schema.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_Requisition_File_pms_FileInfo", "pms_Requisition_File")]
		public EntityCollection<pms_Requisition_File> pms_Requisition_Files
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Requisition_File>("ShipManager.FK_pms_Requisition_File_pms_FileInfo", "pms_Requisition_File");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Requisition_File>("ShipManager.FK_pms_Requisition_File_pms_FileInfo", "pms_Requisition_File", value);
				}
			}
		}

		/// <summary>
		/// There are no comments for ShipManager.FK_pms_JobOrderItem_File_pms_FileInfo in the schema.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobOrderItem_File_pms_FileInfo", "pms_JobOrderItem_File")]
		public EntityCollection<pms_JobOrderItem_File> pms_JobOrderItem_Files
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_JobOrderItem_File>("ShipManager.FK_pms_JobOrderItem_File_pms_FileInfo", "pms_JobOrderItem_File");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_JobOrderItem_File>("ShipManager.FK_pms_JobOrderItem_File_pms_FileInfo", "pms_JobOrderItem_File", value);
				}
			}
		}

		/// <summary>
		/// There are no comments for ShipManager.FK_pms_SpareOrderItem_File_pms_FileInfo in the schema.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_SpareOrderItem_File_pms_FileInfo", "pms_SpareOrderItem_File")]
		public EntityCollection<pms_SpareOrderItem_File> pms_SpareOrderItem_Files
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareOrderItem_File>("ShipManager.FK_pms_SpareOrderItem_File_pms_FileInfo", "pms_SpareOrderItem_File");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareOrderItem_File>("ShipManager.FK_pms_SpareOrderItem_File_pms_FileInfo", "pms_SpareOrderItem_File", value);
				}
			}
		}

		/// <summary>
		/// There are no comments for ShipManager.FK_pms_CompanySetting_LogoFile_pms_FileInfo in the schema.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_CompanySetting_LogoFile_pms_FileInfo", "pms_CompanySetting_LogoFile")]
		public EntityCollection<pms_CompanySetting_LogoFile> pms_CompanySetting_LogoFiles
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_CompanySetting_LogoFile>("ShipManager.FK_pms_CompanySetting_LogoFile_pms_FileInfo", "pms_CompanySetting_LogoFile");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_CompanySetting_LogoFile>("ShipManager.FK_pms_CompanySetting_LogoFile_pms_FileInfo", "pms_CompanySetting_LogoFile", value);
				}
			}
		}

		/// <summary>
		/// There are no comments for ShipManager.FK_pms_FileDataExportInfo__FileInfo in the schema.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileDataExportInfo__FileInfo", "pms_FileDataExportInfo")]
		public EntityCollection<pms_FileDataExportInfo> pms_FileDataExportInfos
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_FileDataExportInfo>("ShipManager.FK_pms_FileDataExportInfo__FileInfo", "pms_FileDataExportInfo");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_FileDataExportInfo>("ShipManager.FK_pms_FileDataExportInfo__FileInfo", "pms_FileDataExportInfo", value);
				}
			}
		}

		#endregion
	}
}
