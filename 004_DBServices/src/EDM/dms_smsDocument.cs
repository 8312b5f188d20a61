/*
 * Defines the dms_smsDocument entity of the ShipManager model as an Entity Framework EntityObject
 * with seven scalar properties and navigation over five relationships. Scalar setters route every
 * write through the partial hooks and the base class's change-reporting calls, so the object
 * context can track edits before they are saved. Navigation properties hold no fields of their
 * own. They ask the entity's RelationshipManager for a reference or collection, keyed by
 * association and role names that must match the model. The static factory fills the required
 * columns through those same setters, so its calls also raise notifications.
 */
namespace DBServices.EDM
{
    #region Объекты
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="dms_smsDocument")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class dms_smsDocument : global::System.Data.Objects.DataClasses.EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        #region Фабричный метод
        
        /// <summary>
        /// Создание нового объекта dms_smsDocument.
        /// </summary>
        /// <param name="id">Исходное значение свойства Id.</param>
        /// <param name="name_rus">Исходное значение свойства Name_rus.</param>
        /// <param name="name_en">Исходное значение свойства Name_en.</param>
        /// <param name="number">Исходное значение свойства Number.</param>
        /// <param name="idSmsPartition">Исходное значение свойства IdSmsPartition.</param>
        /// <param name="idChangeInfo">Исходное значение свойства IdChangeInfo.</param>
        public static dms_smsDocument Createdms_smsDocument(global::System.Int32 id, global::System.String name_rus, global::System.String name_en, global::System.String number, global::System.Int32 idSmsPartition, global::System.Int32 idChangeInfo)
        {
            // Assigns each value through its public setter rather than the backing field, so each
            // Changing/Changed hook and report runs. IDOuter stays null and no navigation target
            // is set. The new object is not attached to any context; that is left to the caller.
            dms_smsDocument dms_smsDocument = new dms_smsDocument();
            dms_smsDocument.Id = id;
            dms_smsDocument.Name_rus = name_rus;
            dms_smsDocument.Name_en = name_en;
            // A null name_rus, name_en or number makes the matching setter throw, so the factory
            // cannot produce an object with a missing required string.
            dms_smsDocument.Number = number;
            dms_smsDocument.IdSmsPartition = idSmsPartition;
            dms_smsDocument.IdChangeInfo = idChangeInfo;
            return dms_smsDocument;
        }

        #endregion
        #region Простые свойства
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Id
        {
            // Returns the cached key value; 0 until assigned or materialized.
            get
            {
                return _Id;
            }
            set
            {
                // Id is the only property in this class whose setter checks for equality first.
                // Writing the current value raises no hooks or reports. For example,
                // Createdms_smsDocument(0, ...) leaves _Id at its default 0 with no notification,
                // while the other setters report every assignment, even of an equal value.
                if (_Id != value)
                {
                    // The order is fixed: hook, ReportPropertyChanging, field write,
                    // ReportPropertyChanged, hook. The Changing report has to come before the
                    // write so the tracker can capture the old value, and the Changed report after
                    // it so the new value is recorded.
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    // For a non-nullable Int32, SetValidValue hands the value back unchanged; the
                    // call keeps the pattern the same as for the nullable and string properties.
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Entity key storage; EdmScalarProperty marks Id as the key with EntityKeyProperty=true.
        /// </summary>
        private global::System.Int32 _Id;
        /// <summary>
        /// Partial hooks with no body here; unless another part of this partial class implements
        /// them, the calls in the setter do nothing.
        /// </summary>
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name_rus
        {
            get
            {
                return _Name_rus;
            }
            set
            {
                // Unlike Id, this setter has no equality guard. Assigning the same text again
                // still reports a change to the tracker.
                OnName_rusChanging(value);
                ReportPropertyChanging("Name_rus");
                // The false argument declares the column non-nullable, so SetValidValue throws for
                // null. An empty string is accepted, because only null is checked.
                _Name_rus = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name_rus");
                OnName_rusChanged();
            }
        }
        private global::System.String _Name_rus;
        partial void OnName_rusChanging(global::System.String value);
        partial void OnName_rusChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Name_en
        {
            get
            {
                return _Name_en;
            }
            set
            {
                OnName_enChanging(value);
                ReportPropertyChanging("Name_en");
                // Same non-null rule as Name_rus: null throws here, and the field keeps its old
                // value because the write never happens.
                _Name_en = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name_en");
                OnName_enChanged();
            }
        }
        private global::System.String _Name_en;
        partial void OnName_enChanging(global::System.String value);
        partial void OnName_enChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Number
        {
            get
            {
                return _Number;
            }
            set
            {
                OnNumberChanging(value);
                ReportPropertyChanging("Number");
                // Number is stored as a string and is also required; SetValidValue rejects null
                // but does no format checking.
                _Number = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Number");
                OnNumberChanged();
            }
        }
        private global::System.String _Number;
        partial void OnNumberChanging(global::System.String value);
        partial void OnNumberChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdSmsPartition
        {
            get
            {
                return _IdSmsPartition;
            }
            set
            {
                OnIdSmsPartitionChanging(value);
                ReportPropertyChanging("IdSmsPartition");
                // Foreign-key value for the partition; it sits beside the dms_smsPartition
                // navigation property further down, which reaches the same relationship through
                // the RelationshipManager.
                _IdSmsPartition = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSmsPartition");
                OnIdSmsPartitionChanged();
            }
        }
        private global::System.Int32 _IdSmsPartition;
        partial void OnIdSmsPartitionChanging(global::System.Int32 value);
        partial void OnIdSmsPartitionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                OnIDOuterChanging(value);
                ReportPropertyChanging("IDOuter");
                // IDOuter is the only nullable scalar in this class; SetValidValue passes null
                // through, so clearing it is allowed, and the factory never sets it.
                _IDOuter = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
                OnIDOuterChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _IDOuter;
        partial void OnIDOuterChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnIDOuterChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                // Required integer that the factory always sets; the C_ChangeInfo navigation
                // property reaches the related change record through the relationship manager
                // instead.
                _IdChangeInfo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
                OnIdChangeInfoChanged();
            }
        }
        private global::System.Int32 _IdChangeInfo;
        partial void OnIdChangeInfoChanging(global::System.Int32 value);
        partial void OnIdChangeInfoChanged();

        #endregion
        #region Навигационные свойства
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsDocument__ChangeInfo", "C_ChangeInfo")]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public C_ChangeInfo C_ChangeInfo
        {
            // Looks up the FK_dms_smsDocument__ChangeInfo reference on each call and returns its
            // Value. The result is null when the related C_ChangeInfo is neither loaded nor
            // assigned.
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_dms_smsDocument__ChangeInfo", "C_ChangeInfo").Value;
            }
            // Assigning Value through the relationship manager re-points the association to the
            // given C_ChangeInfo; null detaches the current one.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_dms_smsDocument__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                // Returns the EntityReference wrapper itself, not the related object. Callers use
                // it to load or inspect the relationship explicitly; it is hidden from designers
                // by Browsable(false).
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_dms_smsDocument__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                // A null assignment is ignored, so the existing reference survives. Only a
                // non-null wrapper is handed to InitializeRelatedReference, which is how a
                // serializer restores it after the DataMember round trip.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_dms_smsDocument__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsChangeDocument_dms_smsDocument", "dms_smsChangeDocument")]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<dms_smsChangeDocument> dms_smsChangeDocuments
        {
            get
            {
                // Returns the live collection of change-document rows on the
                // FK_dms_smsChangeDocument_dms_smsDocument association. It is empty, not null,
                // when no rows are loaded or attached.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DBServices.EDM.dms_smsChangeDocument>("ShipManager.FK_dms_smsChangeDocument_dms_smsDocument", "dms_smsChangeDocument");
            }
            set
            {
                // Null is skipped for the same reason as the reference setters: only a real
                // collection can be initialized into the relationship manager.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DBServices.EDM.dms_smsChangeDocument>("ShipManager.FK_dms_smsChangeDocument_dms_smsDocument", "dms_smsChangeDocument", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsDocument_dms_smsPartition", "dms_smsPartition")]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public dms_smsPartition dms_smsPartition
        {
            get
            {
                // Resolves the owning partition through FK_dms_smsDocument_dms_smsPartition; null
                // until it is loaded or assigned, even though IdSmsPartition already holds a
                // number.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.dms_smsPartition>("ShipManager.FK_dms_smsDocument_dms_smsPartition", "dms_smsPartition").Value;
            }
            // Re-points the document to another partition object via the reference's Value; the
            // association name and role here must match the getter's exactly.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.dms_smsPartition>("ShipManager.FK_dms_smsDocument_dms_smsPartition", "dms_smsPartition").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<dms_smsPartition> dms_smsPartitionReference
        {
            get
            {
                // Wrapper for the partition relationship, used to load it on demand; the same
                // association name is used in the getter and setter above.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.dms_smsPartition>("ShipManager.FK_dms_smsDocument_dms_smsPartition", "dms_smsPartition");
            }
            set
            {
                // A null wrapper is ignored rather than clearing the partition link.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.dms_smsPartition>("ShipManager.FK_dms_smsDocument_dms_smsPartition", "dms_smsPartition", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsDocument_File_dms_smsDocument", "dms_smsDocument_File")]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<dms_smsDocument_File> dms_smsDocument_Files
        {
            get
            {
                // Collection of file rows on FK_dms_smsDocument_File_dms_smsDocument; adding to or
                // removing from it changes the relationship, which the context tracks.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DBServices.EDM.dms_smsDocument_File>("ShipManager.FK_dms_smsDocument_File_dms_smsDocument", "dms_smsDocument_File");
            }
            set
            {
                // Null is ignored; a non-null collection is registered under the
                // dms_smsDocument_File role.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DBServices.EDM.dms_smsDocument_File>("ShipManager.FK_dms_smsDocument_File_dms_smsDocument", "dms_smsDocument_File", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsDocument_dms_smsDocument", "dms_smsDocument_Ship_NotVisible")]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<dms_smsDocument_Ship_NotVisible> dms_smsDocument_Ship_NotVisible
        {
            get
            {
                // This is the collection end of FK_dms_smsDocument_dms_smsDocument.
                // dms_smsDocument_Ship_NotVisible reaches the same association from its
                // dms_smsDocument reference, so a row added here is seen from that side once the
                // relationship is fixed up.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DBServices.EDM.dms_smsDocument_Ship_NotVisible>("ShipManager.FK_dms_smsDocument_dms_smsDocument", "dms_smsDocument_Ship_NotVisible");
            }
            set
            {
                // As with the other collections, a null assignment leaves the current collection
                // in place.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DBServices.EDM.dms_smsDocument_Ship_NotVisible>("ShipManager.FK_dms_smsDocument_dms_smsDocument", "dms_smsDocument_Ship_NotVisible", value);
                }
            }
        }

        #endregion
    }

    #endregion

    #region Комплексные типы
    
    #endregion

    #region Типы коллекций
    
    #endregion
}
