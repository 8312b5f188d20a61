/*
 * Defines the Entity Framework entity for the ShipManager dms_Document type. It is a keyed
 * document record with a required title id, change-info id and IsActive flag, plus an optional
 * ship id, note, three dates, a Notification number and IDOuter. Each scalar write is wrapped in
 * ReportPropertyChanging and ReportPropertyChanged so the ObjectContext change tracker records it,
 * and the value passes through StructuralObject.SetValidValue, which accepts null for Note.
 * Navigation goes through the RelationshipManager: single references to C_ChangeInfo and
 * dms_DocumentTitle, and a collection of dms_Document_File rows. Createdms_Document sets only the
 * non-nullable members, and every nullable one stays null until assigned.
 */
using System;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.EntityClient;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace DBServices.EDM
{
    /// <summary>
    /// Implements the same two interfaces as ch_PersonTerm and, like it, carries an IdChangeInfo
    /// scalar and a C_ChangeInfo reference. DataContract IsReference=true lets the document, its
    /// files and its title serialize without looping over back-references.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="dms_Document")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class dms_Document : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new dms_Document object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idDocumentTitle">Initial value of the IdDocumentTitle property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        /// <param name="isActive">Initial value of the IsActive property.</param>
        public static dms_Document Createdms_Document(global::System.Int32 id, global::System.Int32 idDocumentTitle, global::System.Int32 idChangeInfo, global::System.Boolean isActive)
        {
            // All four arguments feed non-nullable columns. IsActive has no equality check, so
            // passing false still raises notifications even though a new bool field already holds
            // false.
            dms_Document dms_Document = new dms_Document();
            dms_Document.Id = id;
            dms_Document.IdDocumentTitle = idDocumentTitle;
            dms_Document.IdChangeInfo = idChangeInfo;
            dms_Document.IsActive = isActive;
            return dms_Document;
        }
        #endregion
        #region Primitive Properties
    
        private int _Id;
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Id is the entity key. The equality check skips notifications when the held value
                // is assigned again, so an unchanged key never reaches the change tracker.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
    
        private int _IdDocumentTitle;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdDocumentTitle
        {
            get
            {
                return _IdDocumentTitle;
            }
            set
            {
                // Non-key setters have no equality check, so assigning the current value still
                // raises both notifications.
                this.ReportPropertyChanging("IdDocumentTitle");
                _IdDocumentTitle = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdDocumentTitle");
            }
        }
    
        private global::System.Nullable<global::System.Int32> _IdShip;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> IdShip
        {
            get
            {
                return _IdShip;
            }
            set
            {
                // IdShip is a nullable int, so a document without a ship keeps null here rather
                // than a zero id.
                this.ReportPropertyChanging("IdShip");
                _IdShip = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdShip");
            }
        }
    
        private global::System.String _Note;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Note
        {
            get
            {
                return _Note;
            }
            set
            {
                this.ReportPropertyChanging("Note");
                // True marks Note as nullable, so null is stored as given instead of throwing,
                // unlike the non-nullable strings in ch_RankGraph and ch_RankShedule.
                _Note = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Note");
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _DocumentDate;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> DocumentDate
        {
            get
            {
                return _DocumentDate;
            }
            set
            {
                // SetValidValue passes the nullable DateTime through unchanged, null included.
                this.ReportPropertyChanging("DocumentDate");
                _DocumentDate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DocumentDate");
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _ExpUntilDate;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> ExpUntilDate
        {
            get
            {
                return _ExpUntilDate;
            }
            set
            {
                // The three dates are set independently. No setter here compares ExpUntilDate or
                // ConfirmUntilDate with DocumentDate or with each other.
                this.ReportPropertyChanging("ExpUntilDate");
                _ExpUntilDate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ExpUntilDate");
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _ConfirmUntilDate;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> ConfirmUntilDate
        {
            get
            {
                return _ConfirmUntilDate;
            }
            set
            {
                // ConfirmUntilDate follows the same nullable pattern as ExpUntilDate, so null and
                // a real date are both accepted.
                this.ReportPropertyChanging("ConfirmUntilDate");
                _ConfirmUntilDate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ConfirmUntilDate");
            }
        }
    
        private global::System.Nullable<global::System.Int32> _Notification;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> Notification
        {
            get
            {
                return _Notification;
            }
            set
            {
                // Notification is a nullable int, so HasValue separates an unset value from zero.
                this.ReportPropertyChanging("Notification");
                _Notification = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Notification");
            }
        }
    
        private global::System.Nullable<global::System.Int32> _IDOuter;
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
                // IDOuter is nullable here just as in ch_PersonTerm.
                this.ReportPropertyChanging("IDOuter");
                _IDOuter = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IDOuter");
            }
        }
    
        private int _IdChangeInfo;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                // IdChangeInfo is non-nullable, so a document left without it holds 0 rather than
                // null.
                this.ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdChangeInfo");
            }
        }
    
        private bool _IsActive;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                // SetValidValue returns the bool unchanged. Writing the same flag still raises
                // both notifications, because there is no equality check.
                this.ReportPropertyChanging("IsActive");
                _IsActive = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsActive");
            }
        }
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep this navigation property out of XML and SOAP
        /// serialization, while DataMember keeps it for DataContract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_Document__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Value is null when no C_ChangeInfo is attached to or loaded into this
                // relationship end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_Document__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_Document__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference for explicit loading or EntityKey access. Browsable(false)
        /// hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_Document__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                // A null assignment is ignored, so the current reference stays. A non-null one is
                // bound under FK_dms_Document__ChangeInfo, the same name the getter reads.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_dms_Document__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_Document_dms_DocumentTitle", "dms_DocumentTitle")]
        public dms_DocumentTitle dms_DocumentTitle
        {
            get
            {
                // Returns the related dms_DocumentTitle through FK_dms_Document_dms_DocumentTitle,
                // or null when none is attached or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_DocumentTitle>("ShipManager.FK_dms_Document_dms_DocumentTitle", "dms_DocumentTitle").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_DocumentTitle>("ShipManager.FK_dms_Document_dms_DocumentTitle", "dms_DocumentTitle").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<dms_DocumentTitle> dms_DocumentTitleReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<dms_DocumentTitle>("ShipManager.FK_dms_Document_dms_DocumentTitle", "dms_DocumentTitle");
            }
            set
            {
                // As with C_ChangeInfoReference, null is ignored and a non-null reference is
                // initialized under the getter's relationship name and role.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<dms_DocumentTitle>("ShipManager.FK_dms_Document_dms_DocumentTitle", "dms_DocumentTitle", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_Document_File_dms_Document", "dms_Document_File")]
        public EntityCollection<dms_Document_File> dms_Document_Files
        {
            get
            {
                // Returns the EntityCollection of dms_Document_File rows for this end, empty
                // rather than null when none are related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_Document_File>("ShipManager.FK_dms_Document_File_dms_Document", "dms_Document_File");
            }
            set
            {
                // Null is ignored. A non-null collection, such as one rebuilt by deserialization,
                // is attached with InitializeRelatedCollection under the same relationship name.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_Document_File>("ShipManager.FK_dms_Document_File_dms_Document", "dms_Document_File", value);
                }
            }
        }
    
        #endregion
    }
}
