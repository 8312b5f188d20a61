/*
 * Entity class for the ShipManager model's pms_TObject_Spare type, linking a pms_TObject to a
 * pms_SpareLib record with a required quantity and a C_ChangeInfo record, and exposing the
 * pms_Object_Spare entities related to it. Scalar values live in private fields behind setters
 * that wrap each write in partial hooks and change reports; navigation properties keep no state
 * and go through the RelationshipManager by relationship name and role. Each reference end is
 * offered twice, once as the related entity and once as its EntityReference, and both forms share
 * one underlying reference.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DBServices.EDM
{
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName="ShipManager", Name="pms_TObject_Spare")]
    public partial class pms_TObject_Spare : EntityObject
    {
        /// <summary>
        /// Factory for a new entity with all five non-nullable scalars set through their setters,
        /// so each assignment is change-reported; navigation properties stay unset. Example:
        /// Createpms_TObject_Spare(3, 10, 2.5m, 4, 8) gives Id 3, IdTObject 10, RequiredNumber 2.5,
        /// IdChangeInfo 4 and IdSpareLib 8.
        /// </summary>
        public static pms_TObject_Spare Createpms_TObject_Spare(int id, int idTObject, decimal requiredNumber, int idChangeInfo, int idSpareLib)
        {
            return new pms_TObject_Spare { Id = id, IdTObject = idTObject, RequiredNumber = requiredNumber, IdChangeInfo = idChangeInfo, IdSpareLib = idSpareLib };
        }

        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Equality guard: an unchanged key produces no hooks or notifications, whereas the
                // other scalar setters always report.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    // SetValidValue for a non-nullable int hands the value back unchanged.
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private int _Id;
        /// <summary>
        /// A partial class part can implement OnIdChanging to see the incoming value before the
        /// field changes and OnIdChanged to react afterwards; without an implementation the
        /// language removes both calls.
        /// </summary>
        partial void OnIdChanging(int value);
        partial void OnIdChanged();

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int IdTObject
        {
            get
            {
                return _IdTObject;
            }
            // No equality check, so even an unchanged IdTObject runs the hooks and both change
            // reports.
            set
            {
                OnIdTObjectChanging(value);
                ReportPropertyChanging("IdTObject");
                _IdTObject = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdTObject");
                OnIdTObjectChanged();
            }
        }
        private int _IdTObject;
        partial void OnIdTObjectChanging(int value);
        partial void OnIdTObjectChanged();

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public decimal RequiredNumber
        {
            get
            {
                return _RequiredNumber;
            }
            set
            {
                OnRequiredNumberChanging(value);
                ReportPropertyChanging("RequiredNumber");
                _RequiredNumber = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RequiredNumber");
                OnRequiredNumberChanged();
            }
        }
        private decimal _RequiredNumber;
        /// <summary>
        /// The Changing hook receives the new decimal before it is stored, so an implementation can
        /// still read the old value from RequiredNumber.
        /// </summary>
        partial void OnRequiredNumberChanging(decimal value);
        partial void OnRequiredNumberChanged();

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            set
            {
                OnIdChangeInfoChanging(value);
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
                OnIdChangeInfoChanged();
            }
        }
        private int _IdChangeInfo;
        partial void OnIdChangeInfoChanging(int value);
        partial void OnIdChangeInfoChanged();

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int IdSpareLib
        {
            get
            {
                return _IdSpareLib;
            }
            // IdSpareLib is stored in its own field; the pms_SpareLib navigation property below is
            // reached through the RelationshipManager, not through this field.
            set
            {
                OnIdSpareLibChanging(value);
                ReportPropertyChanging("IdSpareLib");
                _IdSpareLib = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSpareLib");
                OnIdSpareLibChanged();
            }
        }
        private int _IdSpareLib;
        partial void OnIdSpareLibChanging(int value);
        partial void OnIdSpareLibChanged();

        /// <summary>
        /// XML and SOAP serializers skip this collection; data-contract serialization includes it
        /// because of DataMember.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_ObjectSpare_pms_TObjectSpare", "pms_Object_Spare")]
        public EntityCollection<pms_Object_Spare> pms_Object_Spares
        {
            get
            {
                // The getter returns the RelationshipManager's live collection for this
                // relationship and role, so changes made through it change the relationships
                // themselves.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DBServices.EDM.pms_Object_Spare>("ShipManager.FK_pms_ObjectSpare_pms_TObjectSpare", "pms_Object_Spare");
            }
            set
            {
                // Null is ignored; a non-null collection goes to InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DBServices.EDM.pms_Object_Spare>("ShipManager.FK_pms_ObjectSpare_pms_TObjectSpare", "pms_Object_Spare", value);
                }
            }
        }
    
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TObjectSpare_pms_CatalogueSpare", "pms_SpareLib")]
        public pms_SpareLib pms_SpareLib
        {
            get
            {
                // Reading Value gives the related pms_SpareLib, or null when that end is not
                // attached or loaded; writing Value replaces the related entity on that one
                // reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_TObjectSpare_pms_CatalogueSpare", "pms_SpareLib").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_TObjectSpare_pms_CatalogueSpare", "pms_SpareLib").Value = value;
            }
        }
        /// <summary>
        /// BrowsableAttribute(false) keeps this EntityReference out of designers and property
        /// grids, while DataMember still serializes it.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<pms_SpareLib> pms_SpareLibReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_SpareLib>("ShipManager.FK_pms_TObjectSpare_pms_CatalogueSpare", "pms_SpareLib");
            }
            set
            {
                // Assigning null here is a no-op and leaves the current reference untouched.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.pms_SpareLib>("ShipManager.FK_pms_TObjectSpare_pms_CatalogueSpare", "pms_SpareLib", value);
                }
            }
        }

        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TObjectSpare_pms_TObject", "pms_TObject")]
        public pms_TObject pms_TObject
        {
            get
            {
                // Same pattern as pms_SpareLib: the entity getter and the Reference property share
                // one relationship name and role, so both must be edited together.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_TObjectSpare_pms_TObject", "pms_TObject").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_TObjectSpare_pms_TObject", "pms_TObject").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<pms_TObject> pms_TObjectReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_TObjectSpare_pms_TObject", "pms_TObject");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_TObject>("ShipManager.FK_pms_TObjectSpare_pms_TObject", "pms_TObject", value);
                }
            }
        }
    
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TObject_Spare_pms_ChangeInfo1", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                // The entity returned here and the EntityReference returned by
                // C_ChangeInfoReference are two views of one reference.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_TObject_Spare_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_TObject_Spare_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_TObject_Spare_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                // As with the other reference setters, null leaves the existing reference in
                // place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_TObject_Spare_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }
    }
}
