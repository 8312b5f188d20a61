/*
 * Defines three Entity Framework entity classes in the ShipManager model: a link row that ties a
 * document title to a file info record, a file row that holds a GUID and optional binary content,
 * and an export record that pairs a ship id and a file info id with a last export date. Each
 * scalar setter runs the same sequence: a partial Changing hook, ReportPropertyChanging, the field
 * write through SetValidValue, ReportPropertyChanged, then a partial Changed hook. Navigation
 * properties keep no fields. They read and write through the RelationshipManager by relationship
 * and role name. The static Create methods fill only the required scalars.
 */
namespace DBServices.EDM
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.Data.Sql;
    
    [Serializable()]
    [EdmEntityType(NamespaceName="ShipManager", Name="dms_DocumentTitle_File")]
    [DataContract(IsReference=true)]
    public partial class dms_DocumentTitle_File : EntityObject, IC_RefFileInfo
    {
        /// <summary>
        /// Builds a link entity with only its three required integers set. Each assignment goes
        /// through the property setter, so change notifications fire even though the object is not
        /// yet attached to any context. Both navigation properties stay empty until they are
        /// assigned or loaded.
        /// </summary>
        public static dms_DocumentTitle_File Createdms_DocumentTitle_File(int id, int idFileInfo, int idDocumentTitle)
        {
            dms_DocumentTitle_File dms_DocumentTitle_File = new dms_DocumentTitle_File();
            dms_DocumentTitle_File.Id = id;
            dms_DocumentTitle_File.IdFileInfo = idFileInfo;
            dms_DocumentTitle_File.IdDocumentTitle = idDocumentTitle;
            return dms_DocumentTitle_File;
        }
        
        /// <summary>
        /// Backing field for the entity key; the attribute below marks Id as the key and as
        /// non-nullable.
        /// </summary>
        private global::System.Int32 _Id;
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // This equality guard makes assigning the current key a no-op, with no hooks and
                // no notifications. The other scalar setters in this document have no such guard.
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
    
        private global::System.Int32 _IdFileInfo;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 IdFileInfo
        {
            get
            {
                return _IdFileInfo;
            }
            set
            {
                // The Changing hook sees the new value while the field still holds the old one,
                // and ReportPropertyChanging lets change tracking record the original before the
                // write. With no equality guard, setting 5 over 5 still raises both notifications
                // and both hooks.
                OnIdFileInfoChanging(value);
                ReportPropertyChanging("IdFileInfo");
                _IdFileInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdFileInfo");
                OnIdFileInfoChanged();
            }
        }
    
        private global::System.Int32 _IdDocumentTitle;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 IdDocumentTitle
        {
            get
            {
                return _IdDocumentTitle;
            }
            set
            {
                OnIdDocumentTitleChanging(value);
                ReportPropertyChanging("IdDocumentTitle");
                _IdDocumentTitle = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdDocumentTitle");
                OnIdDocumentTitleChanged();
            }
        }
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep this navigation out of XML and SOAP serialization, while
        /// DataMember keeps it in the data contract. IsReference on the class lets the data
        /// contract serializer handle the back-references that this creates.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("ShipManager", "FK_dms_DocumentTitle_File_dms_DocumentTitle", "dms_DocumentTitle")]
        public dms_DocumentTitle dms_DocumentTitle
        {
            get
            {
                // Asks the RelationshipManager for the reference named by the relationship string
                // and role, so both strings must match the model's association and end names.
                // Value is null when nothing is related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_DocumentTitle>("ShipManager.FK_dms_DocumentTitle_File_dms_DocumentTitle", "dms_DocumentTitle").Value;
            }
            // Assigning null through Value removes the relationship, and assigning an entity
            // replaces the related end.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_DocumentTitle>("ShipManager.FK_dms_DocumentTitle_File_dms_DocumentTitle", "dms_DocumentTitle").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<dms_DocumentTitle> dms_DocumentTitleReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_DocumentTitle>("ShipManager.FK_dms_DocumentTitle_File_dms_DocumentTitle", "dms_DocumentTitle");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place, so this
                // setter cannot clear the relationship; assigning null to dms_DocumentTitle does
                // that.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<dms_DocumentTitle>("ShipManager.FK_dms_DocumentTitle_File_dms_DocumentTitle", "dms_DocumentTitle", value);
                }
            }
        }
    
        /// <summary>
        /// Follows the same pattern as dms_DocumentTitle, for the file info end of the link. The
        /// scalar IdFileInfo is a separate property that this getter does not read.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("ShipManager", "FK_dms_DocumentTitle_File_dms_FileInfo", "dms_FileInfo")]
        public dms_FileInfo dms_FileInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_FileInfo>("ShipManager.FK_dms_DocumentTitle_File_dms_FileInfo", "dms_FileInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_FileInfo>("ShipManager.FK_dms_DocumentTitle_File_dms_FileInfo", "dms_FileInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<dms_FileInfo> dms_FileInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_FileInfo>("ShipManager.FK_dms_DocumentTitle_File_dms_FileInfo", "dms_FileInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<dms_FileInfo>("ShipManager.FK_dms_DocumentTitle_File_dms_FileInfo", "dms_FileInfo", value);
                }
            }
        }
        #region Partial methods
        /// <summary>
        /// The setters above call these hooks. If no other part of this partial class implements
        /// one, its call does nothing. A Changing hook that throws stops the setter before
        /// ReportPropertyChanging and before the field changes.
        /// </summary>
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
        partial void OnIdFileInfoChanging(global::System.Int32 value);
        partial void OnIdFileInfoChanged();
        partial void OnIdDocumentTitleChanging(global::System.Int32 value);
        partial void OnIdDocumentTitleChanged();
        #endregion

        /// <summary>
        /// Implements the owner id of IC_RefFileInfo as an alias for IdDocumentTitle, with no field
        /// of its own.
        /// </summary>
        public int IdOwner { 
            get
            {
                return IdDocumentTitle;
            }
            set
            {
                // Writes through the IdDocumentTitle setter, so IdOwner = 7 stores 7 in
                // _IdDocumentTitle and reports the change under "IdDocumentTitle", not "IdOwner".
                IdDocumentTitle = value;
            }
        }

    }
    
    [Serializable()]
    [EdmEntityType(NamespaceName="ShipManager", Name="dms_File")]
    [DataContract(IsReference=true)]
    public partial class dms_File : EntityObject, IC_FileData
    {
        /// <summary>
        /// Sets the key and the required GUID, and leaves Data null, which the Data attribute
        /// allows.
        /// </summary>
        public static dms_File Createdms_File(int id, global::System.Guid idUniq)
        {
            dms_File dms_File = new dms_File();
            dms_File.Id = id;
            dms_File.IdUniq = idUniq;
            return dms_File;
        }
        
        private global::System.Int32 _Id;
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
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
    
        /// <summary>
        /// Required GUID column, set by Createdms_File alongside the key; its setter raises
        /// notifications on every assignment, including an unchanged value.
        /// </summary>
        private global::System.Guid _IdUniq;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid IdUniq
        {
            get
            {
                return _IdUniq;
            }
            set
            {
                OnIdUniqChanging(value);
                ReportPropertyChanging("IdUniq");
                _IdUniq = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdUniq");
                OnIdUniqChanged();
            }
        }
    
        /// <summary>
        /// Optional binary content. IsNullable=true on the attribute and the true passed to
        /// SetValidValue in the setter both admit null.
        /// </summary>
        private global::System.Byte[] _Data;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Byte[] Data
        {
            get
            {
                return StructuralObject.GetValidValue(_Data);
            }
            set
            {
                OnDataChanging(value);
                ReportPropertyChanging("Data");
                // The second argument tells SetValidValue that null is allowed; with false, a null
                // array would be rejected.
                _Data = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Data");
                OnDataChanged();
            }
        }
    
        /// <summary>
        /// The navigation is an EntityCollection, so one file can be related to any number of file
        /// info rows through this association.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("ShipManager", "FK_dms_FileInfo_dms_File", "dms_FileInfo")]
        public EntityCollection<dms_FileInfo> dms_FileInfos
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_FileInfo>("ShipManager.FK_dms_FileInfo_dms_File", "dms_FileInfo");
            }
            set
            {
                // As with the reference setters, null is ignored and the existing collection
                // stays. Otherwise InitializeRelatedCollection attaches the supplied collection to
                // this entity under the named relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_FileInfo>("ShipManager.FK_dms_FileInfo_dms_File", "dms_FileInfo", value);
                }
            }
        }

        #region Partial methods
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
        partial void OnIdUniqChanging(global::System.Guid value);
        partial void OnIdUniqChanged();
        partial void OnDataChanging(global::System.Byte[] value);
        partial void OnDataChanged();
        #endregion                

    }

    [Serializable()]
    [EdmEntityType(NamespaceName="ShipManager", Name="dms_FileDataExportInfo")]
    [DataContract(IsReference=true)]
    public partial class dms_FileDataExportInfo : EntityObject
    {
        /// <summary>
        /// Sets all four required scalars, including the last export date, and leaves the file info
        /// navigation unset.
        /// </summary>
        public static dms_FileDataExportInfo Createdms_FileDataExportInfo(int id, int idShip, int idFileInfo, global::System.DateTime lastExportDate)
        {
            dms_FileDataExportInfo dms_FileDataExportInfo = new dms_FileDataExportInfo();
            dms_FileDataExportInfo.Id = id;
            dms_FileDataExportInfo.IdShip = idShip;
            dms_FileDataExportInfo.IdFileInfo = idFileInfo;
            dms_FileDataExportInfo.LastExportDate = lastExportDate;
            return dms_FileDataExportInfo;
        }
    
        private global::System.Int32 _Id;
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Uses the same key guard as the other entities, so reassigning the current Id
                // raises nothing.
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
    
        /// <summary>
        /// Ship identifier kept as a plain integer; this class declares no navigation property to a
        /// ship entity.
        /// </summary>
        private global::System.Int32 _IdShip;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 IdShip
        {
            get
            {
                return _IdShip;
            }
            set
            {
                OnIdShipChanging(value);
                ReportPropertyChanging("IdShip");
                _IdShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShip");
                OnIdShipChanged();
            }
        }
    
        private global::System.Int32 _IdFileInfo;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 IdFileInfo
        {
            get
            {
                return _IdFileInfo;
            }
            set
            {
                OnIdFileInfoChanging(value);
                ReportPropertyChanging("IdFileInfo");
                _IdFileInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdFileInfo");
                OnIdFileInfoChanged();
            }
        }
    
        /// <summary>
        /// Non-nullable DateTime. An instance built with new rather than
        /// Createdms_FileDataExportInfo holds default(DateTime) until this is assigned.
        /// </summary>
        private global::System.DateTime _LastExportDate;
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime LastExportDate
        {
            get
            {
                return _LastExportDate;
            }
            set
            {
                OnLastExportDateChanging(value);
                ReportPropertyChanging("LastExportDate");
                _LastExportDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LastExportDate");
                OnLastExportDateChanged();
            }
        }
    
        /// <summary>
        /// Uses a different association from the one in dms_DocumentTitle_File. The two entities
        /// share this property name but reach file info through separate relationships.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("ShipManager", "FK_dms_FileDataExportInfo__FileInfo", "dms_FileInfo")]
        public dms_FileInfo dms_FileInfo
        {
            get
            {
                // The relationship string has to be copied exactly as the model names it,
                // including its double underscore, or the lookup will not find the association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_FileInfo>("ShipManager.FK_dms_FileDataExportInfo__FileInfo", "dms_FileInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_FileInfo>("ShipManager.FK_dms_FileDataExportInfo__FileInfo", "dms_FileInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<dms_FileInfo> dms_FileInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_FileInfo>("ShipManager.FK_dms_FileDataExportInfo__FileInfo", "dms_FileInfo");
            }
            set
            {
                // Null is ignored here too, so the current reference is kept; assigning null to
                // dms_FileInfo clears the link.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<dms_FileInfo>("ShipManager.FK_dms_FileDataExportInfo__FileInfo", "dms_FileInfo", value);
                }
            }
        }

        /// <summary>
        /// Hooks for the four scalars, called before and after each field write by the setters
        /// above; without an implementation they do nothing.
        /// </summary>
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
        partial void OnIdShipChanging(global::System.Int32 value);
        partial void OnIdShipChanged();
        partial void OnIdFileInfoChanging(global::System.Int32 value);
        partial void OnIdFileInfoChanged();
        partial void OnLastExportDateChanging(global::System.DateTime value);
        partial void OnLastExportDateChanged();
    }
}
