/*
 * Defines two Entity Framework ObjectContext entities from the ShipManager model. The first is a
 * row of per-ship file metadata that links to a file record, to two change-info records and to job
 * history rows. The second is a file library row that holds raw bytes and a collection of library
 * info rows. Every scalar setter runs the same sequence: a partial OnXChanging hook,
 * ReportPropertyChanging, validation through StructuralObject.SetValidValue,
 * ReportPropertyChanged, then OnXChanged. This way the context's change tracker sees each
 * assignment. Navigation properties keep no fields of their own and resolve through the
 * RelationshipManager by relationship name and role.
 */
using System;

namespace DBServices.EDM
{
    #region 实体

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_FileInfoManagedByShip")]
    public partial class pms_FileInfoManagedByShip : global::System.Data.Objects.DataClasses.EntityObject, global::DBServices.EDM.IC_FileInfoWithChangeInfoAndIDOuter
    {
        #region 工厂方法
        /// <summary>
        /// 创建新的“pms_FileInfoManagedByShip”对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        /// <param name="fileName">FileName 属性的初始值。</param>
        /// <param name="idFile">IdFile 属性的初始值。</param>
        /// <param name="idChangeInfo">IdChangeInfo 属性的初始值。</param>
        /// <param name="idChangeInfoFileData">IdChangeInfoFileData 属性的初始值。</param>
        public static pms_FileInfoManagedByShip Createpms_FileInfoManagedByShip(int id, string fileName, int idFile, int idChangeInfo, int idChangeInfoFileData)
        {
            // Only the non-nullable scalar members are set here. Description, FileSize,
            // FileExtension, IDOuter and IdShip stay null, and no navigation is attached. Each
            // assignment goes through the normal setter, so a null fileName throws on the FileName
            // line before the object is returned.
            pms_FileInfoManagedByShip pms_FileInfoManagedByShip = new pms_FileInfoManagedByShip();
            // Because _Id starts at 0, passing id = 0 hits the equality guard in the Id setter and
            // reports no change. Passing id = 5 runs the full changing and changed sequence.
            pms_FileInfoManagedByShip.Id = id;
            pms_FileInfoManagedByShip.FileName = fileName;
            pms_FileInfoManagedByShip.IdFile = idFile;
            pms_FileInfoManagedByShip.IdChangeInfo = idChangeInfo;
            pms_FileInfoManagedByShip.IdChangeInfoFileData = idChangeInfoFileData;
            return pms_FileInfoManagedByShip;
        }
        #endregion
        #region 基元属性
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // The guard applies only to the key, so assigning an equal value is a no-op with
                // no hooks and no notification. The other scalar setters below report a change on
                // every assignment, even when the new value equals the old one.
                if (this._Id != value)
                {
                    // The partial hook runs before ReportPropertyChanging. An implementation in
                    // another part of this partial class can therefore throw to stop the
                    // assignment while the tracker still holds the old state.
                    this.OnIdChanging(value);
                    this.ReportPropertyChanging("Id");
                    // For a non-nullable int SetValidValue does no conversion. The call keeps the
                    // pattern the same as for the nullable and reference types below.
                    this._Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    // ReportPropertyChanged must come after the field write, because the tracker
                    // reads the new value at this point and PropertyChanged listeners are
                    // notified.
                    this.ReportPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Backing field for the entity key; zero until assigned.
        /// </summary>
        private int _Id;
        /// <summary>
        /// Without an implementation in another part of the partial class, these hooks and every
        /// call to them do nothing.
        /// </summary>
        partial void OnIdChanging(int value);
        partial void OnIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FileName
        {
            get
            {
                return this._FileName;
            }
            set
            {
                // Unlike Id, there is no equality check here, so assigning the same name again
                // still goes through change reporting.
                this.OnFileNameChanging(value);
                this.ReportPropertyChanging("FileName");
                // The false argument marks the column as non-nullable, so a null value throws
                // here. By then ReportPropertyChanging has already run and the field keeps its old
                // value.
                this._FileName = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("FileName");
                this.OnFileNameChanged();
            }
        }
        /// <summary>
        /// Null after plain construction until assigned; the Create method and the setter both
        /// require a non-null name.
        /// </summary>
        private string _FileName;
        partial void OnFileNameChanging(string value);
        partial void OnFileNameChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                // Hook first, then tracker notification, then the write: this order lets a hook
                // reject a value before the tracker is told a change is coming.
                this.OnDescriptionChanging(value);
                this.ReportPropertyChanging("Description");
                // The true argument allows null, so clearing Description with null is valid and
                // stores null.
                this._Description = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
                this.OnDescriptionChanged();
            }
        }
        private string _Description;
        partial void OnDescriptionChanging(string value);
        partial void OnDescriptionChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> FileSize
        {
            get
            {
                return this._FileSize;
            }
            set
            {
                // No equality guard, so setting the same size twice reports two changes.
                this.OnFileSizeChanging(value);
                this.ReportPropertyChanging("FileSize");
                // Nullable<int> passes through unchanged, including null for an unknown size. No
                // range check applies, so a negative number is stored as given.
                this._FileSize = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("FileSize");
                this.OnFileSizeChanged();
            }
        }
        private Nullable<int> _FileSize;
        partial void OnFileSizeChanging(Nullable<int> value);
        partial void OnFileSizeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int IdFile
        {
            get
            {
                return this._IdFile;
            }
            set
            {
                this.OnIdFileChanging(value);
                this.ReportPropertyChanging("IdFile");
                // No existence check happens at assignment, so any int, including 0, is stored as
                // given.
                this._IdFile = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdFile");
                this.OnIdFileChanged();
            }
        }
        private int _IdFile;
        partial void OnIdFileChanging(int value);
        partial void OnIdFileChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FileExtension
        {
            get
            {
                return this._FileExtension;
            }
            set
            {
                this.OnFileExtensionChanging(value);
                this.ReportPropertyChanging("FileExtension");
                // Nullable string like Description. Nothing here normalises case or a leading dot,
                // so the stored text is exactly what the caller passed.
                this._FileExtension = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("FileExtension");
                this.OnFileExtensionChanged();
            }
        }
        private string _FileExtension;
        partial void OnFileExtensionChanging(string value);
        partial void OnFileExtensionChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int IdChangeInfo
        {
            get
            {
                return this._IdChangeInfo;
            }
            set
            {
                this.OnIdChangeInfoChanging(value);
                this.ReportPropertyChanging("IdChangeInfo");
                // Required int; the factory method always supplies it, and the setter accepts any
                // value without a lookup.
                this._IdChangeInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdChangeInfo");
                this.OnIdChangeInfoChanged();
            }
        }
        private int _IdChangeInfo;
        partial void OnIdChangeInfoChanging(int value);
        partial void OnIdChangeInfoChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int IdChangeInfoFileData
        {
            get
            {
                return this._IdChangeInfoFileData;
            }
            set
            {
                this.OnIdChangeInfoFileDataChanging(value);
                this.ReportPropertyChanging("IdChangeInfoFileData");
                // Set separately from IdChangeInfo; assigning one of the two ints leaves the other
                // unchanged.
                this._IdChangeInfoFileData = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdChangeInfoFileData");
                this.OnIdChangeInfoFileDataChanged();
            }
        }
        private int _IdChangeInfoFileData;
        partial void OnIdChangeInfoFileDataChanging(int value);
        partial void OnIdChangeInfoFileDataChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> IDOuter
        {
            get
            {
                return this._IDOuter;
            }
            set
            {
                this.OnIDOuterChanging(value);
                this.ReportPropertyChanging("IDOuter");
                // Null is a valid value for IDOuter and is stored as is.
                this._IDOuter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IDOuter");
                this.OnIDOuterChanged();
            }
        }
        private Nullable<int> _IDOuter;
        partial void OnIDOuterChanging(Nullable<int> value);
        partial void OnIDOuterChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<int> IdShip
        {
            get
            {
                return this._IdShip;
            }
            set
            {
                this.OnIdShipChanging(value);
                this.ReportPropertyChanging("IdShip");
                // Null is stored as is, and the setter does no lookup of the value.
                this._IdShip = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdShip");
                this.OnIdShipChanged();
            }
        }
        private Nullable<int> _IdShip;
        partial void OnIdShipChanging(Nullable<int> value);
        partial void OnIdShipChanged();
        #endregion

        #region 导航属性
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileInfoManagedByShip_pms_FileManagedByShip", "pms_FileManagedByShip")]
        public global::DBServices.EDM.pms_FileManagedByShip pms_FileManagedByShip
        {
            get
            {
                // There is no backing field. The getter asks the RelationshipManager for the
                // EntityReference named by relationship and target role and returns its Value,
                // which can be null when no related entity is attached.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::DBServices.EDM.pms_FileManagedByShip>("ShipManager.FK_pms_FileInfoManagedByShip_pms_FileManagedByShip", "pms_FileManagedByShip").Value;
            }
            // Assigning Value adds or replaces the relationship in the tracker; assigning null
            // removes it.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::DBServices.EDM.pms_FileManagedByShip>("ShipManager.FK_pms_FileInfoManagedByShip_pms_FileManagedByShip", "pms_FileManagedByShip").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::DBServices.EDM.pms_FileManagedByShip> pms_FileManagedByShipReference
        {
            get
            {
                // Exposes the EntityReference itself, so callers can call Load or read EntityKey
                // instead of getting only the related object.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::DBServices.EDM.pms_FileManagedByShip>("ShipManager.FK_pms_FileInfoManagedByShip_pms_FileManagedByShip", "pms_FileManagedByShip");
            }
            set
            {
                // A null assignment is ignored and the existing reference object survives. A
                // non-null one is installed through InitializeRelatedReference rather than by
                // setting Value, and the DataMember attribute lets a DataContract deserializer
                // reach this path.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::DBServices.EDM.pms_FileManagedByShip>("ShipManager.FK_pms_FileInfoManagedByShip_pms_FileManagedByShip", "pms_FileManagedByShip", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_JobHistoryRecord_File_pms_FileInfoManagedByShip", "pms_JobHistoryRecord_File")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::DBServices.EDM.pms_JobHistoryRecord_File> pms_JobHistoryRecord_Files
        {
            get
            {
                // Returns the live EntityCollection for the job history link. Adding or removing
                // items on it changes relationships in the tracker, so callers should change its
                // contents rather than replace it.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::DBServices.EDM.pms_JobHistoryRecord_File>("ShipManager.FK_pms_JobHistoryRecord_File_pms_FileInfoManagedByShip", "pms_JobHistoryRecord_File");
            }
            set
            {
                // Null is ignored. A non-null collection is attached through
                // InitializeRelatedCollection, which DataContract deserialization can use because
                // this property carries DataMember.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::DBServices.EDM.pms_JobHistoryRecord_File>("ShipManager.FK_pms_JobHistoryRecord_File_pms_FileInfoManagedByShip", "pms_JobHistoryRecord_File", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileInfoManagedByShip_pms_ChangeInfo1", "C_ChangeInfo")]
        public global::DBServices.EDM.C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Two navigations point at C_ChangeInfo and share the same target role name, so
                // only the relationship name string tells them apart: ChangeInfo1 here and
                // ChangeInfoFileData1 below. Copying one accessor into the other without changing
                // that string would read the wrong link.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_FileInfoManagedByShip_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_FileInfoManagedByShip_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<global::DBServices.EDM.C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                // Uses the same relationship name and role as C_ChangeInfo above. The two must
                // stay in step, or the reference and the related object would come from different
                // associations.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_FileInfoManagedByShip_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_FileInfoManagedByShip_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileInfoManagedByShip_pms_ChangeInfoFileData1", "C_ChangeInfo")]
        public global::DBServices.EDM.C_ChangeInfo C_ChangeInfoFileData
        {
            get
            {
                // Uses the FileData relationship. With the same entity type and role as
                // C_ChangeInfo, this string is the only thing that separates the two links.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_FileInfoManagedByShip_pms_ChangeInfoFileData1", "C_ChangeInfo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_FileInfoManagedByShip_pms_ChangeInfoFileData1", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<global::DBServices.EDM.C_ChangeInfo> C_ChangeInfoFileDataReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_FileInfoManagedByShip_pms_ChangeInfoFileData1", "C_ChangeInfo");
            }
            set
            {
                // As in the other Reference setters, null leaves the current reference in place,
                // and only a non-null value is wired in.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_FileInfoManagedByShip_pms_ChangeInfoFileData1", "C_ChangeInfo", value);
                }
            }
        }
        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="pms_FileLib")]
    public partial class pms_FileLib : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region 工厂方法
        /// <summary>
        /// 创建新的“pms_FileLib”对象。
        /// </summary>
        /// <param name="id">ID 属性的初始值。</param>
        /// <param name="idUniq">IdUniq 属性的初始值。</param>
        public static pms_FileLib Createpms_FileLib(int id, global::System.Guid idUniq)
        {
            // Only the key and IdUniq are set. Data stays null, which the nullable column allows,
            // and pms_FileLibInfos has no members until related rows are added or loaded.
            pms_FileLib pms_FileLib = new pms_FileLib();
            pms_FileLib.Id = id;
            // Nothing here generates a Guid, so the caller must supply one, for example from
            // Guid.NewGuid().
            pms_FileLib.IdUniq = idUniq;
            return pms_FileLib;
        }
        #endregion
        #region 基元属性
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // Same key guard as in pms_FileInfoManagedByShip: an equal id skips the hooks and
                // change reporting.
                if (this._Id != value)
                {
                    this.OnIdChanging(value);
                    this.ReportPropertyChanging("Id");
                    this._Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }
        private int _Id;
        partial void OnIdChanging(int value);
        partial void OnIdChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Guid IdUniq
        {
            get
            {
                return this._IdUniq;
            }
            set
            {
                this.OnIdUniqChanging(value);
                this.ReportPropertyChanging("IdUniq");
                // The Guid passes through SetValidValue unchanged. Unlike the key, there is no
                // equality check, so assigning the same Guid again still reports a change.
                this._IdUniq = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdUniq");
                this.OnIdUniqChanged();
            }
        }
        private global::System.Guid _IdUniq;
        partial void OnIdUniqChanging(global::System.Guid value);
        partial void OnIdUniqChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data
        {
            get
            {
                // The getter goes through GetValidValue rather than returning _Data directly.
                // Editing bytes inside a returned array never calls the setter, so the tracker
                // sees no change; to update the stored data, assign a whole new array.
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(this._Data);
            }
            set
            {
                this.OnDataChanging(value);
                this.ReportPropertyChanging("Data");
                // The true argument allows null, so Data can be cleared. The whole blob is one
                // scalar property, so it is held in memory in full.
                this._Data = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Data");
                this.OnDataChanged();
            }
        }
        /// <summary>
        /// Holds the entire file content in one array; nothing in this class streams or chunks it.
        /// </summary>
        private byte[] _Data;
        partial void OnDataChanging(byte[] value);
        partial void OnDataChanged();
        #endregion

        #region 导航属性
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_pms_FileLibInfo_pms_FileLib", "pms_FileLibInfo")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<global::DBServices.EDM.pms_FileLibInfo> pms_FileLibInfos
        {
            get
            {
                // Collection of pms_FileLibInfo rows joined through
                // FK_pms_FileLibInfo_pms_FileLib. Changing its contents changes relationships in
                // the tracker.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<global::DBServices.EDM.pms_FileLibInfo>("ShipManager.FK_pms_FileLibInfo_pms_FileLib", "pms_FileLibInfo");
            }
            set
            {
                // Null is ignored. A non-null collection is wired in with
                // InitializeRelatedCollection, the same way as pms_JobHistoryRecord_Files.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<global::DBServices.EDM.pms_FileLibInfo>("ShipManager.FK_pms_FileLibInfo_pms_FileLib", "pms_FileLibInfo", value);
                }
            }
        }
        #endregion

    }
    #endregion

}
