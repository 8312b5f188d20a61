/*
 * Defines an Entity Framework entity for the ShipManager model's ch_PersonTerm type. It holds a
 * person id, a start date, an optional end date, an optional IDOuter value and a change-info id.
 * Every scalar write goes through ReportPropertyChanging, StructuralObject.SetValidValue and
 * ReportPropertyChanged, so the ObjectContext change tracker sees each edit. The navigation
 * properties keep no fields of their own. Each one asks the RelationshipManager for the related
 * end by relationship name and role, giving single references to C_ChangeInfo and C_Person and a
 * collection of ch_PersonGraph rows. The factory method fills only the non-nullable properties.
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
    /// DataContract with IsReference=true makes the DataContractSerializer write a shared object
    /// once and refer back to it afterwards. Without it, a term whose ch_PersonGraphs point back to
    /// the term could not be serialized, because the cycle would never end.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="ch_PersonTerm")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ch_PersonTerm : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ch_PersonTerm object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idPerson">Initial value of the IdPerson property.</param>
        /// <param name="dateFrom">Initial value of the DateFrom property.</param>
        /// <param name="idChangeInfo">Initial value of the IdChangeInfo property.</param>
        public static ch_PersonTerm Createch_PersonTerm(global::System.Int32 id, global::System.Int32 idPerson, global::System.DateTime dateFrom, global::System.Int32 idChangeInfo)
        {
            // DateTo and IDOuter stay null after creation. A new object's _Id is already 0, so
            // Createch_PersonTerm(0, 5, d, 7) raises no Id notifications; only the IdPerson,
            // DateFrom and IdChangeInfo setters report changes.
            ch_PersonTerm ch_PersonTerm = new ch_PersonTerm();
            ch_PersonTerm.Id = id;
            ch_PersonTerm.IdPerson = idPerson;
            ch_PersonTerm.DateFrom = dateFrom;
            ch_PersonTerm.IdChangeInfo = idChangeInfo;
            return ch_PersonTerm;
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
                // Id is the entity key. The equality check makes assigning the value already held
                // a no-op, so re-setting the same key raises no change notification and the
                // tracker never sees it as a key edit.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
    
        private int _IdPerson;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdPerson
        {
            get
            {
                return _IdPerson;
            }
            set
            {
                // Non-key setters have no equality check, so assigning the value already held
                // still raises both the changing and the changed notification.
                this.ReportPropertyChanging("IdPerson");
                _IdPerson = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdPerson");
            }
        }
    
        private global::System.DateTime _DateFrom;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime DateFrom
        {
            get
            {
                return _DateFrom;
            }
            set
            {
                this.ReportPropertyChanging("DateFrom");
                // SetValidValue returns a DateTime unchanged. DateFrom is non-nullable, so a term
                // that was never given a start holds default(DateTime) rather than null.
                _DateFrom = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DateFrom");
            }
        }
    
        private global::System.Nullable<global::System.DateTime> _DateTo;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.DateTime> DateTo
        {
            get
            {
                return _DateTo;
            }
            set
            {
                this.ReportPropertyChanging("DateTo");
                // DateTo is the only nullable date here, and no setter in this class compares it
                // with DateFrom.
                _DateTo = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DateTo");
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
                this.ReportPropertyChanging("IDOuter");
                // IDOuter is a nullable int, so HasValue tells an unset value apart from zero.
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
                this.ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdChangeInfo");
            }
        }
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep this navigation property out of XML and SOAP
        /// serialization. DataMember keeps it in DataContract serialization, which relies on
        /// IsReference to handle the back-links.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_PersonTerm__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // Value is null when no C_ChangeInfo is attached to or loaded into this
                // relationship end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_PersonTerm__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_PersonTerm__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, for example for an explicit Load or for reading the
        /// related EntityKey. Browsable(false) hides it from property grids and designers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_PersonTerm__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                // A null assignment is ignored, so the existing reference stays in place. A
                // non-null reference, such as one produced by deserialization, is bound under the
                // same relationship name and role the getter uses.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_ch_PersonTerm__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_PersonTerm__Person", "C_Person")]
        public C_Person C_Person
        {
            get
            {
                // Reads through FK_ch_PersonTerm__Person. Assigning a different C_Person goes
                // through the reference's Value setter, which lets the relationship manager update
                // the association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_ch_PersonTerm__Person", "C_Person").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_ch_PersonTerm__Person", "C_Person").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_Person> C_PersonReference
        {
            get
            {
                // Returns the same EntityReference the C_Person property reads and writes, so
                // changes through either are seen by both.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK_ch_PersonTerm__Person", "C_Person");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_Person>("ShipManager.FK_ch_PersonTerm__Person", "C_Person", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_PersonGraph_ch_PersonTerm", "ch_PersonGraph")]
        public EntityCollection<ch_PersonGraph> ch_PersonGraphs
        {
            get
            {
                // GetRelatedCollection returns the collection for this relationship end, so
                // callers get an EntityCollection object, empty when no ch_PersonGraph rows are
                // related or loaded, rather than null.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_PersonGraph>("ShipManager.FK_ch_PersonGraph_ch_PersonTerm", "ch_PersonGraph");
            }
            set
            {
                // Null is ignored. A non-null collection, such as one rebuilt during
                // deserialization, is attached with InitializeRelatedCollection under the same
                // relationship name and role.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_PersonGraph>("ShipManager.FK_ch_PersonGraph_ch_PersonTerm", "ch_PersonGraph", value);
                }
            }
        }
    
        #endregion
    }
}
