/*
 * Defines the Entity Framework entity for the ShipManager ch_RankShedule type. It is a keyed
 * record with a required Name and an IdRank, linked to one C_Rank and related to a collection of
 * ch_RankGraph rows. Scalar setters notify the change tracker before and after each store, and the
 * navigation properties delegate to the RelationshipManager instead of holding fields.
 * ch_RankGraphs and ch_RankGraph.ch_RankShedule use the same relationship name, so they are the
 * two ends of one association.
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
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="ch_RankShedule")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ch_RankShedule : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new ch_RankShedule object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="idRank">Initial value of the IdRank property.</param>
        public static ch_RankShedule Createch_RankShedule(global::System.Int32 id, global::System.String name, global::System.Int32 idRank)
        {
            // A null name makes the Name setter throw, so creation fails before the object is
            // returned.
            ch_RankShedule ch_RankShedule = new ch_RankShedule();
            ch_RankShedule.Id = id;
            ch_RankShedule.Name = name;
            ch_RankShedule.IdRank = idRank;
            return ch_RankShedule;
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
                // Id is the entity key. Re-assigning the held value is skipped, so an unchanged
                // key raises no notification.
                if (_Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }
    
        private global::System.String _Name;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // False marks Name as non-nullable. SetValidValue throws a ConstraintException for
                // null after ReportPropertyChanging has run, leaving _Name unchanged and
                // ReportPropertyChanged unraised.
                _Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
    
        private int _IdRank;
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int IdRank
        {
            get
            {
                return _IdRank;
            }
            set
            {
                // There is no equality check, so writing the same IdRank still raises both
                // notifications.
                this.ReportPropertyChanging("IdRank");
                _IdRank = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IdRank");
            }
        }
    
        #endregion
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_RankShedule__Rank", "C_Rank")]
        public C_Rank C_Rank
        {
            get
            {
                // Returns null when no C_Rank is attached to or loaded into this relationship end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK_ch_RankShedule__Rank", "C_Rank").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK_ch_RankShedule__Rank", "C_Rank").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_Rank> C_RankReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Rank>("ShipManager.FK_ch_RankShedule__Rank", "C_Rank");
            }
            set
            {
                // A null assignment is ignored. A non-null reference is bound under
                // FK_ch_RankShedule__Rank with role C_Rank, matching the getter.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_Rank>("ShipManager.FK_ch_RankShedule__Rank", "C_Rank", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_RankGraph_ch_RankShedule", "ch_RankGraph")]
        public EntityCollection<ch_RankGraph> ch_RankGraphs
        {
            get
            {
                // Returns the EntityCollection for this end, empty rather than null when no
                // ch_RankGraph rows are related or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_RankGraph>("ShipManager.FK_ch_RankGraph_ch_RankShedule", "ch_RankGraph");
            }
            set
            {
                // Null is ignored. A non-null collection, such as one rebuilt by deserialization,
                // is attached with InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_RankGraph>("ShipManager.FK_ch_RankGraph_ch_RankShedule", "ch_RankGraph", value);
                }
            }
        }
    
        #endregion
    }
}
