using System;
using System.ComponentModel;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DBServices.EDM
{
	#region Entities
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="UsualEntity", Name="C_ADESetting")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class C_ADESetting : EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new C_ADESetting object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="useExportToServer">Initial value of the UseExportToServer property.</param>
		/// <param name="checkDataForExportPeriod">Initial value of the CheckDataForExportPeriod property.</param>
		/// <param name="checkPackageForImportPeriod">Initial value of the CheckPackageForImportPeriod property.</param>
		/// <param name="useImportFromServer">Initial value of the UseImportFromServer property.</param>
		/// <param name="noFileExport">Initial value of the NoFileExport property.</param>
		/// <param name="exportMode">Initial value of the ExportMode property.</param>
		/// <param name="exportFrom">Initial value of the ExportFrom property.</param>
		/// <param name="exportTill">Initial value of the ExportTill property.</param>
		/// <param name="importMode">Initial value of the ImportMode property.</param>
		/// <param name="useImportFromFolder">Initial value of the UseImportFromFolder property.</param>
		/// <param name="importFrom">Initial value of the ImportFrom property.</param>
		/// <param name="importTill">Initial value of the ImportTill property.</param>
		/// <param name="useServerDataExchange">Initial value of the UseServerDataExchange property.</param>
		public static C_ADESetting CreateC_ADESetting(global::System.Int32 id, global::System.Boolean useExportToServer, global::System.Int32 checkDataForExportPeriod, global::System.Int32 checkPackageForImportPeriod, global::System.Boolean useImportFromServer, global::System.Boolean noFileExport, global::System.Int32 exportMode, global::System.Int32 exportFrom, global::System.Int32 exportTill, global::System.Int32 importMode, global::System.Boolean useImportFromFolder, global::System.Int32 importFrom, global::System.Int32 importTill, global::System.Boolean useServerDataExchange)
		{
			C_ADESetting c_ADESetting = new C_ADESetting();
			c_ADESetting.Id = id;
			c_ADESetting.UseExportToServer = useExportToServer;
			c_ADESetting.CheckDataForExportPeriod = checkDataForExportPeriod;
			c_ADESetting.CheckPackageForImportPeriod = checkPackageForImportPeriod;
			c_ADESetting.UseImportFromServer = useImportFromServer;
			c_ADESetting.NoFileExport = noFileExport;
			c_ADESetting.ExportMode = exportMode;
			c_ADESetting.ExportFrom = exportFrom;
			c_ADESetting.ExportTill = exportTill;
			c_ADESetting.ImportMode = importMode;
			c_ADESetting.UseImportFromFolder = useImportFromFolder;
			c_ADESetting.ImportFrom = importFrom;
			c_ADESetting.ImportTill = importTill;
			c_ADESetting.UseServerDataExchange = useServerDataExchange;
			return c_ADESetting;
		}

		#endregion

		#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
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
					OnIdChanging(value);
					ReportPropertyChanging("Id");
					_Id = StructuralObject.SetValidValue(value);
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
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String ComputerName
		{
			get
			{
				return _ComputerName;
			}
			set
			{
				OnComputerNameChanging(value);
				ReportPropertyChanging("ComputerName");
				_ComputerName = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("ComputerName");
				OnComputerNameChanged();
			}
		}
		private global::System.String _ComputerName;
		partial void OnComputerNameChanging(global::System.String value);
		partial void OnComputerNameChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String ServerPath
		{
			get
			{
				return _ServerPath;
			}
			set
			{
				OnServerPathChanging(value);
				ReportPropertyChanging("ServerPath");
				_ServerPath = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("ServerPath");
				OnServerPathChanged();
			}
		}
		private global::System.String _ServerPath;
		partial void OnServerPathChanging(global::System.String value);
		partial void OnServerPathChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String UserName
		{
			get
			{
				return _UserName;
			}
			set
			{
				OnUserNameChanging(value);
				ReportPropertyChanging("UserName");
				_UserName = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("UserName");
				OnUserNameChanged();
			}
		}
		private global::System.String _UserName;
		partial void OnUserNameChanging(global::System.String value);
		partial void OnUserNameChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public global::System.String Password
		{
			get
			{
				return _Password;
			}
			set
			{
				OnPasswordChanging(value);
				ReportPropertyChanging("Password");
				_Password = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Password");
				OnPasswordChanged();
			}
		}
		private global::System.String _Password;
		partial void OnPasswordChanging(global::System.String value);
		partial void OnPasswordChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Boolean UseExportToServer
		{
			get
			{
				return _UseExportToServer;
			}
			set
			{
				OnUseExportToServerChanging(value);
				ReportPropertyChanging("UseExportToServer");
				_UseExportToServer = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("UseExportToServer");
				OnUseExportToServerChanged();
			}
		}
		private global::System.Boolean _UseExportToServer;
		partial void OnUseExportToServerChanging(global::System.Boolean value);
		partial void OnUseExportToServerChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int32> MaxSizeForExportPackage
		{
			get
			{
				return _MaxSizeForExportPackage;
			}
			set
			{
				OnMaxSizeForExportPackageChanging(value);
				ReportPropertyChanging("MaxSizeForExportPackage");
				_MaxSizeForExportPackage = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("MaxSizeForExportPackage");
				OnMaxSizeForExportPackageChanged();
			}
		}
		private Nullable<global::System.Int32> _MaxSizeForExportPackage;
		partial void OnMaxSizeForExportPackageChanging(Nullable<global::System.Int32> value);
		partial void OnMaxSizeForExportPackageChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int32> MaxSizeForAllExportPackage
		{
			get
			{
				return _MaxSizeForAllExportPackage;
			}
			set
			{
				OnMaxSizeForAllExportPackageChanging(value);
				ReportPropertyChanging("MaxSizeForAllExportPackage");
				_MaxSizeForAllExportPackage = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("MaxSizeForAllExportPackage");
				OnMaxSizeForAllExportPackageChanged();
			}
		}
		private Nullable<global::System.Int32> _MaxSizeForAllExportPackage;
		partial void OnMaxSizeForAllExportPackageChanging(Nullable<global::System.Int32> value);
		partial void OnMaxSizeForAllExportPackageChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 CheckDataForExportPeriod
		{
			get
			{
				return _CheckDataForExportPeriod;
			}
			set
			{
				OnCheckDataForExportPeriodChanging(value);
				ReportPropertyChanging("CheckDataForExportPeriod");
				_CheckDataForExportPeriod = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CheckDataForExportPeriod");
				OnCheckDataForExportPeriodChanged();
			}
		}
		private global::System.Int32 _CheckDataForExportPeriod;
		partial void OnCheckDataForExportPeriodChanging(global::System.Int32 value);
		partial void OnCheckDataForExportPeriodChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 CheckPackageForImportPeriod
		{
			get
			{
				return _CheckPackageForImportPeriod;
			}
			set
			{
				OnCheckPackageForImportPeriodChanging(value);
				ReportPropertyChanging("CheckPackageForImportPeriod");
				_CheckPackageForImportPeriod = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("CheckPackageForImportPeriod");
				OnCheckPackageForImportPeriodChanged();
			}
		}
		private global::System.Int32 _CheckPackageForImportPeriod;
		partial void OnCheckPackageForImportPeriodChanging(global::System.Int32 value);
		partial void OnCheckPackageForImportPeriodChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Boolean UseImportFromServer
		{
			get
			{
				return _UseImportFromServer;
			}
			set
			{
				OnUseImportFromServerChanging(value);
				ReportPropertyChanging("UseImportFromServer");
				_UseImportFromServer = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("UseImportFromServer");
				OnUseImportFromServerChanged();
			}
		}
		private global::System.Boolean _UseImportFromServer;
		partial void OnUseImportFromServerChanging(global::System.Boolean value);
		partial void OnUseImportFromServerChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int32> MaxSizeForImportPackage
		{
			get
			{
				return _MaxSizeForImportPackage;
			}
			set
			{
				OnMaxSizeForImportPackageChanging(value);
				ReportPropertyChanging("MaxSizeForImportPackage");
				_MaxSizeForImportPackage = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("MaxSizeForImportPackage");
				OnMaxSizeForImportPackageChanged();
			}
		}
		private Nullable<global::System.Int32> _MaxSizeForImportPackage;
		partial void OnMaxSizeForImportPackageChanging(Nullable<global::System.Int32> value);
		partial void OnMaxSizeForImportPackageChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int32> MaxSizeForAllImportPackage
		{
			get
			{
				return _MaxSizeForAllImportPackage;
			}
			set
			{
				OnMaxSizeForAllImportPackageChanging(value);
				ReportPropertyChanging("MaxSizeForAllImportPackage");
				_MaxSizeForAllImportPackage = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("MaxSizeForAllImportPackage");
				OnMaxSizeForAllImportPackageChanged();
			}
		}
		private Nullable<global::System.Int32> _MaxSizeForAllImportPackage;
		partial void OnMaxSizeForAllImportPackageChanging(Nullable<global::System.Int32> value);
		partial void OnMaxSizeForAllImportPackageChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.DateTime> LastCheckPackageForDownload
		{
			get
			{
				return _LastCheckPackageForDownload;
			}
			set
			{
				OnLastCheckPackageForDownloadChanging(value);
				ReportPropertyChanging("LastCheckPackageForDownload");
				_LastCheckPackageForDownload = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("LastCheckPackageForDownload");
				OnLastCheckPackageForDownloadChanged();
			}
		}
		private Nullable<global::System.DateTime> _LastCheckPackageForDownload;
		partial void OnLastCheckPackageForDownloadChanging(Nullable<global::System.DateTime> value);
		partial void OnLastCheckPackageForDownloadChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.DateTime> LastCheckDataForExport
		{
			get
			{
				return _LastCheckDataForExport;
			}
			set
			{
				OnLastCheckDataForExportChanging(value);
				ReportPropertyChanging("LastCheckDataForExport");
				_LastCheckDataForExport = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("LastCheckDataForExport");
				OnLastCheckDataForExportChanged();
			}
		}
		private Nullable<global::System.DateTime> _LastCheckDataForExport;
		partial void OnLastCheckDataForExportChanging(Nullable<global::System.DateTime> value);
		partial void OnLastCheckDataForExportChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.DateTime> LastCheckPackageForImport
		{
			get
			{
				return _LastCheckPackageForImport;
			}
			set
			{
				OnLastCheckPackageForImportChanging(value);
				ReportPropertyChanging("LastCheckPackageForImport");
				_LastCheckPackageForImport = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("LastCheckPackageForImport");
				OnLastCheckPackageForImportChanged();
			}
		}
		private Nullable<global::System.DateTime> _LastCheckPackageForImport;
		partial void OnLastCheckPackageForImportChanging(Nullable<global::System.DateTime> value);
		partial void OnLastCheckPackageForImportChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Boolean NoFileExport
		{
			get
			{
				return _NoFileExport;
			}
			set
			{
				OnNoFileExportChanging(value);
				ReportPropertyChanging("NoFileExport");
				_NoFileExport = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("NoFileExport");
				OnNoFileExportChanged();
			}
		}
		private global::System.Boolean _NoFileExport;
		partial void OnNoFileExportChanging(global::System.Boolean value);
		partial void OnNoFileExportChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 ExportMode
		{
			get
			{
				return _ExportMode;
			}
			set
			{
				OnExportModeChanging(value);
				ReportPropertyChanging("ExportMode");
				_ExportMode = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ExportMode");
				OnExportModeChanged();
			}
		}
		private global::System.Int32 _ExportMode;
		partial void OnExportModeChanging(global::System.Int32 value);
		partial void OnExportModeChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 ExportFrom
		{
			get
			{
				return _ExportFrom;
			}
			set
			{
				OnExportFromChanging(value);
				ReportPropertyChanging("ExportFrom");
				_ExportFrom = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ExportFrom");
				OnExportFromChanged();
			}
		}
		private global::System.Int32 _ExportFrom;
		partial void OnExportFromChanging(global::System.Int32 value);
		partial void OnExportFromChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 ExportTill
		{
			get
			{
				return _ExportTill;
			}
			set
			{
				OnExportTillChanging(value);
				ReportPropertyChanging("ExportTill");
				_ExportTill = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ExportTill");
				OnExportTillChanged();
			}
		}
		private global::System.Int32 _ExportTill;
		partial void OnExportTillChanging(global::System.Int32 value);
		partial void OnExportTillChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 ImportMode
		{
			get
			{
				return _ImportMode;
			}
			set
			{
				OnImportModeChanging(value);
				ReportPropertyChanging("ImportMode");
				_ImportMode = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ImportMode");
				OnImportModeChanged();
			}
		}
		private global::System.Int32 _ImportMode;
		partial void OnImportModeChanging(global::System.Int32 value);
		partial void OnImportModeChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Boolean UseImportFromFolder
		{
			get
			{
				return _UseImportFromFolder;
			}
			set
			{
				OnUseImportFromFolderChanging(value);
				ReportPropertyChanging("UseImportFromFolder");
				_UseImportFromFolder = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("UseImportFromFolder");
				OnUseImportFromFolderChanged();
			}
		}
		private global::System.Boolean _UseImportFromFolder;
		partial void OnUseImportFromFolderChanging(global::System.Boolean value);
		partial void OnUseImportFromFolderChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 ImportFrom
		{
			get
			{
				return _ImportFrom;
			}
			set
			{
				OnImportFromChanging(value);
				ReportPropertyChanging("ImportFrom");
				_ImportFrom = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ImportFrom");
				OnImportFromChanged();
			}
		}
		private global::System.Int32 _ImportFrom;
		partial void OnImportFromChanging(global::System.Int32 value);
		partial void OnImportFromChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 ImportTill
		{
			get
			{
				return _ImportTill;
			}
			set
			{
				OnImportTillChanging(value);
				ReportPropertyChanging("ImportTill");
				_ImportTill = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("ImportTill");
				OnImportTillChanged();
			}
		}
		private global::System.Int32 _ImportTill;
		partial void OnImportTillChanging(global::System.Int32 value);
		partial void OnImportTillChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Boolean UseServerDataExchange
		{
			get
			{
				return _UseServerDataExchange;
			}
			set
			{
				OnUseServerDataExchangeChanging(value);
				ReportPropertyChanging("UseServerDataExchange");
				_UseServerDataExchange = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("UseServerDataExchange");
				OnUseServerDataExchangeChanged();
			}
		}
		private global::System.Boolean _UseServerDataExchange;
		partial void OnUseServerDataExchangeChanging(global::System.Boolean value);
		partial void OnUseServerDataExchangeChanged();
		#endregion
		
	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="UsualEntity", Name="C_AttachedFileInfo")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class C_AttachedFileInfo : EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new C_AttachedFileInfo object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="fileName">Initial value of the FileName property.</param>
		/// <param name="idFile">Initial value of the IdFile property.</param>
		public static C_AttachedFileInfo CreateC_AttachedFileInfo(global::System.Int32 id, global::System.String fileName, global::System.Int32 idFile)
		{
			C_AttachedFileInfo c_AttachedFileInfo = new C_AttachedFileInfo();
			c_AttachedFileInfo.Id = id;
			c_AttachedFileInfo.FileName = fileName;
			c_AttachedFileInfo.IdFile = idFile;
			return c_AttachedFileInfo;
		}

		#endregion

		#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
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
					OnIdChanging(value);
					ReportPropertyChanging("Id");
					_Id = StructuralObject.SetValidValue(value);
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
				OnFileNameChanging(value);
				ReportPropertyChanging("FileName");
				_FileName = StructuralObject.SetValidValue(value, false);
				ReportPropertyChanged("FileName");
				OnFileNameChanged();
			}
		}
		private global::System.String _FileName;
		partial void OnFileNameChanging(global::System.String value);
		partial void OnFileNameChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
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
				OnDescriptionChanging(value);
				ReportPropertyChanging("Description");
				_Description = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("Description");
				OnDescriptionChanged();
			}
		}
		private global::System.String _Description;
		partial void OnDescriptionChanging(global::System.String value);
		partial void OnDescriptionChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
		[DataMemberAttribute()]
		public Nullable<global::System.Int32> FileSize
		{
			get
			{
				return _FileSize;
			}
			set
			{
				OnFileSizeChanging(value);
				ReportPropertyChanging("FileSize");
				_FileSize = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("FileSize");
				OnFileSizeChanged();
			}
		}
		private Nullable<global::System.Int32> _FileSize;
		partial void OnFileSizeChanging(Nullable<global::System.Int32> value);
		partial void OnFileSizeChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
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
				OnIdFileChanging(value);
				ReportPropertyChanging("IdFile");
				_IdFile = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IdFile");
				OnIdFileChanged();
			}
		}
		private global::System.Int32 _IdFile;
		partial void OnIdFileChanging(global::System.Int32 value);
		partial void OnIdFileChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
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
				OnFileExtensionChanging(value);
				ReportPropertyChanging("FileExtension");
				_FileExtension = StructuralObject.SetValidValue(value, true);
				ReportPropertyChanged("FileExtension");
				OnFileExtensionChanged();
			}
		}
		private global::System.String _FileExtension;
		partial void OnFileExtensionChanging(global::System.String value);
		partial void OnFileExtensionChanged();

		#endregion

		#region Navigation Properties
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[XmlIgnoreAttribute()]
		[SoapIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("UsualEntity", "FK__AttachedFileInfo__AttachedFile", "C_AttachedFile")]
		public C_AttachedFile C_AttachedFile
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_AttachedFile>("UsualEntity.FK__AttachedFileInfo__AttachedFile", "C_AttachedFile").Value;
			}
			set
			{
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_AttachedFile>("UsualEntity.FK__AttachedFileInfo__AttachedFile", "C_AttachedFile").Value = value;
			}
		}
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[BrowsableAttribute(false)]
		[DataMemberAttribute()]
		public EntityReference<C_AttachedFile> C_AttachedFileReference
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_AttachedFile>("UsualEntity.FK__AttachedFileInfo__AttachedFile", "C_AttachedFile");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_AttachedFile>("UsualEntity.FK__AttachedFileInfo__AttachedFile", "C_AttachedFile", value);
				}
			}
		}
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[SoapIgnoreAttribute()]
		[XmlIgnoreAttribute()]
		[DataMemberAttribute()]
		[EdmRelationshipNavigationPropertyAttribute("UsualEntity", "FK__Ship_File__AttachedFileInfo", "C_Ship_File")]
		public EntityCollection<C_Ship_File> C_Ship_Files
		{
			get
			{
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_Ship_File>("UsualEntity.FK__Ship_File__AttachedFileInfo", "C_Ship_File");
			}
			set
			{
				if ((value != null))
				{
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_Ship_File>("UsualEntity.FK__Ship_File__AttachedFileInfo", "C_Ship_File", value);
				}
			}
		}

		#endregion

	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[EdmEntityTypeAttribute(NamespaceName="UsualEntity", Name="C_BlockData")]
	[Serializable()]
	[DataContractAttribute(IsReference=true)]
	public partial class C_BlockData : EntityObject
	{
		#region Factory Method
		
		/// <summary>
		/// Create a new C_BlockData object.
		/// </summary>
		/// <param name="id">Initial value of the Id property.</param>
		/// <param name="operation">Initial value of the Operation property.</param>
		/// <param name="isWorkStopped">Initial value of the IsWorkStopped property.</param>
		public static C_BlockData CreateC_BlockData(global::System.Int32 id, global::System.Int32 operation, global::System.Boolean isWorkStopped)
		{
			C_BlockData c_BlockData = new C_BlockData();
			c_BlockData.Id = id;
			c_BlockData.Operation = operation;
			c_BlockData.IsWorkStopped = isWorkStopped;
			return c_BlockData;
		}

		#endregion

		#region Primitive Properties
		
		/// <summary>
		/// No Metadata Documentation available.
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
					OnIdChanging(value);
					ReportPropertyChanging("Id");
					_Id = StructuralObject.SetValidValue(value);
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
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Int32 Operation
		{
			get
			{
				return _Operation;
			}
			set
			{
				OnOperationChanging(value);
				ReportPropertyChanging("Operation");
				_Operation = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("Operation");
				OnOperationChanged();
			}
		}
		private global::System.Int32 _Operation;
		partial void OnOperationChanging(global::System.Int32 value);
		partial void OnOperationChanged();
		
		/// <summary>
		/// No Metadata Documentation available.
		/// </summary>
		[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
		[DataMemberAttribute()]
		public global::System.Boolean IsWorkStopped
		{
			get
			{
				return _IsWorkStopped;
			}
			set
			{
				OnIsWorkStoppedChanging(value);
				ReportPropertyChanging("IsWorkStopped");
				_IsWorkStopped = StructuralObject.SetValidValue(value);
				ReportPropertyChanged("IsWorkStopped");
				OnIsWorkStoppedChanged();
			}
		}
		private global::System.Boolean _IsWorkStopped;
		partial void OnIsWorkStoppedChanging(global::System.Boolean value);
		partial void OnIsWorkStoppedChanged();
		#endregion
		
	}

	#endregion
	
}
