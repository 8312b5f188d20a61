/*
 * Defines the dms_smsDocument_Ship_NotVisible entity of the ShipManager model, a row that points
 * at one dms_smsDocument, optionally names a ship and an outer id, and carries a change-info id.
 * Like dms_smsDocument, it routes scalar writes through partial hooks and change reporting, and
 * reaches related objects through the RelationshipManager by association name. Its dms_smsDocument
 * reference is the single-valued end of the FK_dms_smsDocument_dms_smsDocument association, whose
 * collection end is dms_smsDocument.dms_smsDocument_Ship_NotVisible. The static factory sets only
 * the required integers.
 */
namespace DBServices.EDM
{
    #region Объекты
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="dms_smsDocument_Ship_NotVisible")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class dms_smsDocument_Ship_NotVisible : global::System.Data.Objects.DataClasses.EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        #region Фабричный метод
        
        /// <summary>
        /// Создание нового объекта dms_smsDocument_Ship_NotVisible.
        /// </summary>
        /// <param name="id">Исходное значение свойства Id.</param>
        /// <param name="idSmsDocument">Исходное значение свойства IdSmsDocument.</param>
        /// <param name="idChangeInfo">Исходное значение свойства IdChangeInfo.</param>
        public static dms_smsDocument_Ship_NotVisible Createdms_smsDocument_Ship_NotVisible(global::System.Int32 id, global::System.Int32 idSmsDocument, global::System.Int32 idChangeInfo)
        {
            // Sets the three non-nullable integers through their setters, so each runs the hooks
            // and reports. IdShip and IDOuter stay null, no navigation target is set, and the
            // object is not attached to a context.
            dms_smsDocument_Ship_NotVisible dms_smsDocument_Ship_NotVisible = new dms_smsDocument_Ship_NotVisible();
            dms_smsDocument_Ship_NotVisible.Id = id;
            dms_smsDocument_Ship_NotVisible.IdSmsDocument = idSmsDocument;
            dms_smsDocument_Ship_NotVisible.IdChangeInfo = idChangeInfo;
            return dms_smsDocument_Ship_NotVisible;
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
            get
            {
                return _Id;
            }
            set
            {
                // As in dms_smsDocument, only the key setter skips work when the value is
                // unchanged. For example, passing id 0 to the factory leaves _Id at its default
                // with no notification.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    // SetValidValue returns the Int32 unchanged; the Changing report has already
                    // run before this write, so the old key is visible to the tracker.
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        /// <summary>
        /// Key storage, marked as the entity key by EntityKeyProperty=true above.
        /// </summary>
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdSmsDocument
        {
            get
            {
                return _IdSmsDocument;
            }
            set
            {
                // No equality guard, so each assignment reports a change even when the id is the
                // same as before.
                OnIdSmsDocumentChanging(value);
                ReportPropertyChanging("IdSmsDocument");
                // Scalar foreign key to the document; the dms_smsDocument navigation property
                // below reaches the same link through the relationship manager.
                _IdSmsDocument = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSmsDocument");
                OnIdSmsDocumentChanged();
            }
        }
        private global::System.Int32 _IdSmsDocument;
        partial void OnIdSmsDocumentChanging(global::System.Int32 value);
        partial void OnIdSmsDocumentChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> IdShip
        {
            get
            {
                return _IdShip;
            }
            set
            {
                // IdShip is nullable; null is passed through by SetValidValue, and the factory
                // leaves it null.
                OnIdShipChanging(value);
                ReportPropertyChanging("IdShip");
                _IdShip = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShip");
                OnIdShipChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _IdShip;
        partial void OnIdShipChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnIdShipChanged();
    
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
                // Second nullable column; the order of hooks and reports is the same as for every
                // other scalar setter.
                OnIDOuterChanging(value);
                ReportPropertyChanging("IDOuter");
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
                // Required integer; the factory sets it, and it can be read alongside the
                // C_ChangeInfo navigation property below.
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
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
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsDocument_pms_ChangeInfo", "C_ChangeInfo")]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Uses the association name FK_dms_smsDocument_pms_ChangeInfo, not the
                // FK_dms_smsDocument__ChangeInfo name used in dms_smsDocument. Any change to the
                // names must match the model exactly. Returns null when nothing is loaded or
                // assigned.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_dms_smsDocument_pms_ChangeInfo", "C_ChangeInfo").Value;
            }
            // Assigning Value re-points this row to the given C_ChangeInfo through the same
            // association name as the getter.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_dms_smsDocument_pms_ChangeInfo", "C_ChangeInfo").Value = value;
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
                // Returns the EntityReference wrapper for the change-info association, for
                // explicit loading; hidden from designers.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_dms_smsDocument_pms_ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                // A null assignment is ignored; only a non-null wrapper is initialized into the
                // relationship manager.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_dms_smsDocument_pms_ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsDocument_dms_smsDocument", "dms_smsDocument")]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public dms_smsDocument dms_smsDocument
        {
            get
            {
                // Returns the parent document from the reference end of
                // FK_dms_smsDocument_dms_smsDocument, or null when it is neither loaded nor
                // assigned.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.dms_smsDocument>("ShipManager.FK_dms_smsDocument_dms_smsDocument", "dms_smsDocument").Value;
            }
            // Setting the parent here affects the same association whose collection end is
            // dms_smsDocument.dms_smsDocument_Ship_NotVisible.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.dms_smsDocument>("ShipManager.FK_dms_smsDocument_dms_smsDocument", "dms_smsDocument").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<dms_smsDocument> dms_smsDocumentReference
        {
            get
            {
                // Wrapper for the parent-document reference, used to load it on demand or inspect
                // its state.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.dms_smsDocument>("ShipManager.FK_dms_smsDocument_dms_smsDocument", "dms_smsDocument");
            }
            set
            {
                // Null is ignored, so the wrapper cannot be cleared through this setter.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.dms_smsDocument>("ShipManager.FK_dms_smsDocument_dms_smsDocument", "dms_smsDocument", value);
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
