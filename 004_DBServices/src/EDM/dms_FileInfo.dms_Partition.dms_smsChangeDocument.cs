#pragma warning disable 1591

using System;

namespace DBServices.EDM {
    
    #region Entities
    
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="dms_FileInfo")]
    public class dms_FileInfo : global::System.Data.Objects.DataClasses.EntityObject, IC_FileInfoWithChangeInfoAndIDOuter, IC_FileInfoWithChangeInfo, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo, IC_FileInfo, IC_FileInfoWithChangeInfoFileData {

    	
    	/// <summary>
    	/// Create a new dms_FileInfo object.
    	/// </summary>
    	/// <param name="id">Initial value of the Id property.</param>
    	/// <param name="fileName">Initial value of the FileName property.</param>
    	/// <param name="idFile">Initial value of the IdFile property.</param>
    	/// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
    	/// <param name="idChangeInfoFileData">Initial value of the IdChangeInfoFileData property.</param>
    	public static dms_FileInfo Createdms_FileInfo(int id, string fileName, int idFile, int idChangeInfo, int idChangeInfoFileData) {
    		dms_FileInfo dms_fileInfo = new dms_FileInfo();
    		dms_fileInfo.Id = id;
    		dms_fileInfo.FileName = fileName;
    		dms_fileInfo.IdFile = idFile;
    		dms_fileInfo.IdChangeInfo = idChangeInfo;
    		dms_fileInfo.IdChangeInfoFileData = idChangeInfoFileData;
    		return dms_fileInfo;
    	}
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public int Id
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
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public string FileName
        {
            get
            {
                return _FileName;
            }
            set
            {
                ReportPropertyChanging("FileName");
                _FileName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FileName");
            }
        }
        private string _FileName;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private string _Description;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public Nullable<int> FileSize
        {
            get
            {
                return _FileSize;
            }
            set
            {
                ReportPropertyChanging("FileSize");
                _FileSize = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FileSize");
            }
        }
        private Nullable<int> _FileSize;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public int IdFile
        {
            get
            {
                return _IdFile;
            }
            set
            {
                ReportPropertyChanging("IdFile");
                _IdFile = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdFile");
            }
        }
        private int _IdFile;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public int IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
            }
        }
        private int _IdChangeInfo;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public string FileExtension
        {
            get
            {
                return _FileExtension;
            }
            set
            {
                ReportPropertyChanging("FileExtension");
                _FileExtension = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("FileExtension");
            }
        }
        private string _FileExtension;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public int IdChangeInfoFileData
        {
            get
            {
                return _IdChangeInfoFileData;
            }
            set
            {
                ReportPropertyChanging("IdChangeInfoFileData");
                _IdChangeInfoFileData = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfoFileData");
            }
        }
        private int _IdChangeInfoFileData;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public Nullable<int> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                ReportPropertyChanging("IDOuter");
                _IDOuter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
            }
        }
        private Nullable<int> _IDOuter;

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_FileInfo__ChangeInfo", "C_ChangeInfo")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public C_ChangeInfo C_ChangeInfo
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_FileInfo__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_FileInfo__ChangeInfo", "C_ChangeInfo").Value = value;
            }
    	}
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
    	public global::System.Data.Objects.DataClasses.EntityReference<C_ChangeInfo> C_ChangeInfoReference
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_FileInfo__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_FileInfo__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_FileInfo__ChangeInfoFileData", "C_ChangeInfo")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public C_ChangeInfo C_ChangeInfoFileData
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_FileInfo__ChangeInfoFileData", "C_ChangeInfo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_FileInfo__ChangeInfoFileData", "C_ChangeInfo").Value = value;
            }
    	}
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
    	public global::System.Data.Objects.DataClasses.EntityReference<C_ChangeInfo> C_ChangeInfoFileDataReference
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_FileInfo__ChangeInfoFileData", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_FileInfo__ChangeInfoFileData", "C_ChangeInfo", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_FileInfo_dms_File", "dms_File")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public dms_File dms_File
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_File>("ShipManager.FK_dms_FileInfo_dms_File", "dms_File").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_File>("ShipManager.FK_dms_FileInfo_dms_File", "dms_File").Value = value;
            }
    	}
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
    	public global::System.Data.Objects.DataClasses.EntityReference<dms_File> dms_FileReference
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_File>("ShipManager.FK_dms_FileInfo_dms_File", "dms_File");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<dms_File>("ShipManager.FK_dms_FileInfo_dms_File", "dms_File", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsDocument_File_dms_FileInfo", "dms_smsDocument_File")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public global::System.Data.Objects.DataClasses.EntityCollection<dms_smsDocument_File> dms_smsDocument_Files
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_smsDocument_File>("ShipManager.FK_dms_smsDocument_File_dms_FileInfo", "dms_smsDocument_File");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_smsDocument_File>("ShipManager.FK_dms_smsDocument_File_dms_FileInfo", "dms_smsDocument_File", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_Document_File_dms_FileInfo", "dms_Document_File")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public global::System.Data.Objects.DataClasses.EntityCollection<dms_Document_File> dms_Document_Files
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_Document_File>("ShipManager.FK_dms_Document_File_dms_FileInfo", "dms_Document_File");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_Document_File>("ShipManager.FK_dms_Document_File_dms_FileInfo", "dms_Document_File", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_DocumentTitle_File_dms_FileInfo", "dms_DocumentTitle_File")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public global::System.Data.Objects.DataClasses.EntityCollection<dms_DocumentTitle_File> dms_DocumentTitle_Files
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_DocumentTitle_File>("ShipManager.FK_dms_DocumentTitle_File_dms_FileInfo", "dms_DocumentTitle_File");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_DocumentTitle_File>("ShipManager.FK_dms_DocumentTitle_File_dms_FileInfo", "dms_DocumentTitle_File", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_FileDataExportInfo__FileInfo", "dms_FileDataExportInfo")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public global::System.Data.Objects.DataClasses.EntityCollection<dms_FileDataExportInfo> dms_FileDataExportInfos
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_FileDataExportInfo>("ShipManager.FK_dms_FileDataExportInfo__FileInfo", "dms_FileDataExportInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_FileDataExportInfo>("ShipManager.FK_dms_FileDataExportInfo__FileInfo", "dms_FileDataExportInfo", value);
                }
            }
        }

    }
    
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="dms_Partition")]
    public class dms_Partition : global::System.Data.Objects.DataClasses.EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo {
    
    	
        /// <summary>
    	/// Create a new dms_Partition object.
    	/// </summary>
    	/// <param name="id">Initial value of the Id property.</param>
    	/// <param name="isForVesselDocumentation">Initial value of the IsForVesselDocumentation property.</param>
    	/// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
    	/// <param name="name_rus">Initial value of the Name_rus property.</param>
    	/// <param name="name_en">Initial value of the Name_en property.</param>
    	/// <param name="number">Initial value of the Number property.</param>
    	public static dms_Partition Createdms_Partition(int id, bool isForVesselDocumentation, int idChangeInfo, string name_rus, string name_en, string number) {
    		dms_Partition dms_partition = new dms_Partition();
    		dms_partition.Id = id;
    		dms_partition.IsForVesselDocumentation = isForVesselDocumentation;
    		dms_partition.IdChangeInfo = idChangeInfo;
    		dms_partition.Name_rus = name_rus;
    		dms_partition.Name_en = name_en;
    		dms_partition.Number = number;
    		return dms_partition;
    	}
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public int Id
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
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public bool IsForVesselDocumentation
        {
            get
            {
                return _IsForVesselDocumentation;
            }
            set
            {
                ReportPropertyChanging("IsForVesselDocumentation");
                _IsForVesselDocumentation = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsForVesselDocumentation");
            }
        }
        private bool _IsForVesselDocumentation;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public Nullable<int> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                ReportPropertyChanging("IDOuter");
                _IDOuter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
            }
        }
        private Nullable<int> _IDOuter;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public int IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
            }
        }
        private int _IdChangeInfo;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public string Name_rus
        {
            get
            {
                return _Name_rus;
            }
            set
            {
                ReportPropertyChanging("Name_rus");
                _Name_rus = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name_rus");
            }
        }
        private string _Name_rus;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public string Name_en
        {
            get
            {
                return _Name_en;
            }
            set
            {
                ReportPropertyChanging("Name_en");
                _Name_en = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name_en");
            }
        }
        private string _Name_en;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public string Number
        {
            get
            {
                return _Number;
            }
            set
            {
                ReportPropertyChanging("Number");
                _Number = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Number");
            }
        }
        private string _Number;

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_Partition__ChangeInfo", "C_ChangeInfo")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public C_ChangeInfo C_ChangeInfo
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_Partition__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_Partition__ChangeInfo", "C_ChangeInfo").Value = value;
            }
    	}
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
    	public global::System.Data.Objects.DataClasses.EntityReference<C_ChangeInfo> C_ChangeInfoReference
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_Partition__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_Partition__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_DocumentTitle_dms_Partition", "dms_DocumentTitle")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public global::System.Data.Objects.DataClasses.EntityCollection<dms_DocumentTitle> dms_DocumentTitles
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_DocumentTitle>("ShipManager.FK_dms_DocumentTitle_dms_Partition", "dms_DocumentTitle");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_DocumentTitle>("ShipManager.FK_dms_DocumentTitle_dms_Partition", "dms_DocumentTitle", value);
                }
            }
        }

    }
    
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="dms_smsChangeDocument")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public class dms_smsChangeDocument : global::System.Data.Objects.DataClasses.EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo {
    
        /// <summary>
    	/// Create a new dms_smsChangeDocument object.
    	/// </summary>
    	/// <param name="id">Initial value of the Id property.</param>
    	/// <param name="idSmsDocument">Initial value of the IdSmsDocument property.</param>
    	/// <param name="versionNumber">Initial value of the VersionNumber property.</param>
    	/// <param name="versionDate">Initial value of the VersionDate property.</param>
    	/// <param name="lastDate">Initial value of the LastDate property.</param>
    	/// <param name="description">Initial value of the Description property.</param>
    	/// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
    	public static dms_smsChangeDocument Createdms_smsChangeDocument(int id, int idSmsDocument, string versionNumber, global::System.DateTime versionDate, global::System.DateTime lastDate, string description, int idChangeInfo) {
    		dms_smsChangeDocument dms_smsChangeDocument = new dms_smsChangeDocument();
    		dms_smsChangeDocument.Id = id;
    		dms_smsChangeDocument.IdSmsDocument = idSmsDocument;
    		dms_smsChangeDocument.VersionNumber = versionNumber;
    		dms_smsChangeDocument.VersionDate = versionDate;
    		dms_smsChangeDocument.LastDate = lastDate;
    		dms_smsChangeDocument.Description = description;
    		dms_smsChangeDocument.IdChangeInfo = idChangeInfo;
    		return dms_smsChangeDocument;
    	}
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public int Id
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
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public int IdSmsDocument
        {
            get
            {
                return _IdSmsDocument;
            }
            set
            {
                ReportPropertyChanging("IdSmsDocument");
                _IdSmsDocument = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSmsDocument");
            }
        }
        private int _IdSmsDocument;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public string VersionNumber
        {
            get
            {
                return _VersionNumber;
            }
            set
            {
                ReportPropertyChanging("VersionNumber");
                _VersionNumber = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("VersionNumber");
            }
        }
        private string _VersionNumber;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public global::System.DateTime VersionDate
        {
            get
            {
                return _VersionDate;
            }
            set
            {
                ReportPropertyChanging("VersionDate");
                _VersionDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VersionDate");
            }
        }
        private global::System.DateTime _VersionDate;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public global::System.DateTime LastDate
        {
            get
            {
                return _LastDate;
            }
            set
            {
                ReportPropertyChanging("LastDate");
                _LastDate = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastDate");
            }
        }
        private global::System.DateTime _LastDate;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Description");
            }
        }
        private string _Description;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public Nullable<int> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                ReportPropertyChanging("IDOuter");
                _IDOuter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
            }
        }
        private Nullable<int> _IDOuter;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public int IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
            }
        }
        private int _IdChangeInfo;

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsChangeDocument__ChangeInfo", "C_ChangeInfo")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public C_ChangeInfo C_ChangeInfo
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_smsChangeDocument__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_smsChangeDocument__ChangeInfo", "C_ChangeInfo").Value = value;
            }
    	}
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
    	public global::System.Data.Objects.DataClasses.EntityReference<C_ChangeInfo> C_ChangeInfoReference
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_smsChangeDocument__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_smsChangeDocument__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsChangeDocument_dms_smsDocument", "dms_smsDocument")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
    	public dms_smsDocument dms_smsDocument
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_smsDocument>("ShipManager.FK_dms_smsChangeDocument_dms_smsDocument", "dms_smsDocument").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_smsDocument>("ShipManager.FK_dms_smsChangeDocument_dms_smsDocument", "dms_smsDocument").Value = value;
            }
    	}
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
    	public global::System.Data.Objects.DataClasses.EntityReference<dms_smsDocument> dms_smsDocumentReference
    	{
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_smsDocument>("ShipManager.FK_dms_smsChangeDocument_dms_smsDocument", "dms_smsDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<dms_smsDocument>("ShipManager.FK_dms_smsChangeDocument_dms_smsDocument", "dms_smsDocument", value);
                }
            }
        }
    }
    #endregion
    
}

#pragma warning restore 1591
