/*
 * Defines the Entity Framework entity for the ShipManager ch_RankGraph type. It is a keyed row
 * carrying an IdRankShedule, an IdMode and a required string Value, and it links to one ch_Mode
 * and one ch_RankShedule. Each scalar setter raises ReportPropertyChanging before storing and
 * ReportPropertyChanged after, so the change tracker records the write. Each navigation pair
 * exposes both the related entity and its EntityReference, resolved through the
 * RelationshipManager with the same relationship name and role, so both members of a pair refer to
 * the same end. Createch_RankGraph sets all four scalar properties, every one of them
 * non-nullable.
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
    /// DataContract with IsReference=true lets the DataContractSerializer write the ch_RankShedule,
    /// ch_RankGraphs and back-reference cycle without repeating or looping over objects.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="ch_RankGraph")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ch_RankGraph : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ch_RankGraph object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="idRankShedule">Initial value of the IdRankShedule property.</param>
        /// <param name="idMode">Initial value of the IdMode property.</param>
        /// <param name="value">Initial value of the Value property.</param>
        public static ch_RankGraph Createch_RankGraph(global::System.Int32 id, global::System.Int32 idRankShedule, global::System.Int32 idMode, global::System.String value)
        {
            // Passing a null value makes the Value setter throw, because that string is marked
            // non-nullable, so no object is returned in that case.
            ch_RankGraph ch_RankGraph = new ch_RankGraph();
            ch_RankGraph.Id = id;
            ch_RankGraph.IdRankShedule = idRankShedule;
            ch_RankGraph.IdMode = idMode;
            ch_RankGraph.Value = value;
            return ch_RankGraph;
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
                // Id is the entity key. Assigning the value already held is skipped, so no change
                // notification is raised for an unchanged key.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
    
        private int _IdRankShedule;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdRankShedule
        {
            get
            {
                return _IdRankShedule;
            }
            set
            {
                // Unlike Id, this setter has no equality check, so writing the current value still
                // raises both notifications.
                this.ReportPropertyChanging("IdRankShedule");
                _IdRankShedule = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdRankShedule");
            }
        }
    
        private int _IdMode;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdMode
        {
            get
            {
                return _IdMode;
            }
            set
            {
                this.ReportPropertyChanging("IdMode");
                _IdMode = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdMode");
            }
        }
    
        private global::System.String _Value;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Value
        {
            get
            {
                return _Value;
            }
            set
            {
                this.ReportPropertyChanging("Value");
                // The false argument marks the string as non-nullable, so SetValidValue throws a
                // ConstraintException on null. ReportPropertyChanging has already run by then, but
                // _Value keeps its old value and ReportPropertyChanged is skipped.
                _Value = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Value");
            }
        }
    
        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore exclude the navigation property from XML and SOAP
        /// serialization, while DataMember keeps it for DataContract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_RankGraph_ch_Mode", "ch_Mode")]
        public ch_Mode ch_Mode
        {
            get
            {
                // Value is null when no ch_Mode is attached to or loaded into this relationship
                // end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_Mode>("ShipManager.FK_ch_RankGraph_ch_Mode", "ch_Mode").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_Mode>("ShipManager.FK_ch_RankGraph_ch_Mode", "ch_Mode").Value = value;
            }
        }
        /// <summary>
        /// Gives access to the EntityReference for explicit loading or key work. Browsable(false)
        /// hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ch_Mode> ch_ModeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_Mode>("ShipManager.FK_ch_RankGraph_ch_Mode", "ch_Mode");
            }
            set
            {
                // Null is ignored, leaving the current reference. A non-null reference is bound
                // with InitializeRelatedReference under the relationship name the getter uses.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ch_Mode>("ShipManager.FK_ch_RankGraph_ch_Mode", "ch_Mode", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_RankGraph_ch_RankShedule", "ch_RankShedule")]
        public ch_RankShedule ch_RankShedule
        {
            get
            {
                // FK_ch_RankGraph_ch_RankShedule is also the relationship behind
                // ch_RankShedule.ch_RankGraphs, so this reference and that collection are the two
                // ends of one association handled by the relationship manager.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_RankShedule>("ShipManager.FK_ch_RankGraph_ch_RankShedule", "ch_RankShedule").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_RankShedule>("ShipManager.FK_ch_RankGraph_ch_RankShedule", "ch_RankShedule").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<ch_RankShedule> ch_RankSheduleReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ch_RankShedule>("ShipManager.FK_ch_RankGraph_ch_RankShedule", "ch_RankShedule");
            }
            set
            {
                // As with ch_ModeReference, a null assignment leaves the existing reference
                // untouched.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ch_RankShedule>("ShipManager.FK_ch_RankGraph_ch_RankShedule", "ch_RankShedule", value);
                }
            }
        }
    
        #endregion
    }
}
