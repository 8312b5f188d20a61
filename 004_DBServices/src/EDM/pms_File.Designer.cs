namespace DBServices.EDM
{
	using System;
	using System.Data.EntityClient;
	using System.Data.Objects;
	using System.Data.Objects.DataClasses;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;
	
	/// <summary>
	/// There are no comments for ShipManager.pms_File in the schema.
	/// </summary>
	/// <KeyProperties>
	/// Id
	/// </KeyProperties>
	[EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_File")]
	[DataContractAttribute(IsReference=true)]
	[Serializable()]
	public class pms_File : EntityObject, IC_FileData
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new pms_File object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="idUniq">Initial value of the IdUniq property.</param>
		public static pms_File Createpms_File(global::System.Int32 id, global::System.Guid idUniq)
		{
			pms_File pms_File = new pms_File();
			pms_File.Id = id;
			pms_File.IdUniq = idUniq;
			return pms_File;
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
		/// There are no comments for IdUniq in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Guid IdUniq
		{
			get
			{
				return _IdUniq;
			}
			set
			{
				ReportPropertyChanging("IdUniq");
				_IdUniq = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdUniq");
			}
		}
		private global::System.Guid _IdUniq;
		
		/// <summary>
		/// There are no comments for Data in the schema.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.Byte[] Data
		{
			get
			{
				return StructuralObject.GetValidValue(_Data);
			}
			set
			{
				ReportPropertyChanging("Data");
				_Data = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Data");
			}
		}
		private global::System.Byte[] _Data;

		#endregion

		#region Navigation Properties
		
		/// <summary>
		/// There are no comments for ShipManager.FK_pms_FileInfo_pms_File in the schema.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileInfo_pms_File", "pms_FileInfo")]
		public EntityCollection<pms_FileInfo> pms_FileInfos
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_FileInfo>("ShipManager.FK_pms_FileInfo_pms_File", "pms_FileInfo");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_FileInfo>("ShipManager.FK_pms_FileInfo_pms_File", "pms_FileInfo", value);
				}
			}
		}

		#endregion
	}
}
