/*
 * Entity class for the ShipManager model's pms_TObject_File type, linking a pms_TObject to a
 * pms_FileLibInfo record and a C_ChangeInfo record. Scalar setters run a partial Changing hook,
 * report the change to the entity's change tracking, store the value, report again and run the
 * Changed hook, in that order. Navigation properties hold no fields of their own; each fetches its
 * end from the RelationshipManager by relationship name and role, so those strings must match the
 * model's associations. The class is marked for both binary and data-contract serialization.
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
    [EdmEntityType(NamespaceName="ShipManager", Name="pms_TObject_File")]
    public partial class pms_TObject_File : EntityObject
    {
        /// <summary>
        /// Factory that fills every non-nullable scalar through the property setters, so each value
        /// goes through change reporting; navigation properties stay unset. Example:
        /// Createpms_TObject_File(1, 5, 7, 9) yields Id 1, IdTObject 5, IdFileInfo 7, IdChangeInfo
        /// 9.
        /// </summary>
        public static pms_TObject_File Createpms_TObject_File(int id, int idTObject, int idFileInfo, int idChangeInfo)
        {
            return new DBServices.EDM.pms_TObject_File { Id = id, IdTObject = idTObject, IdFileInfo = idFileInfo, IdChangeInfo = idChangeInfo };
        }

        /// <summary>
        /// Id is the entity key; the setter skips everything when the value is unchanged, so
        /// reassigning the same Id raises no change notifications.
        /// </summary>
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
                if (_Id != value)
                {
                    OnIdChanging(value);
                    // The change tracker is told before the field is overwritten and again after,
                    // so these two calls must stay on either side of the assignment.
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private int _Id;
        /// <summary>
        /// Partial hooks: if no other part of the class implements them, the language removes these
        /// calls entirely, argument evaluation included.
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
            // Unlike Id, this setter has no equality check, so assigning the current value still
            // runs both hooks and both change reports.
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
        public int IdFileInfo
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
        private int _IdFileInfo;
        partial void OnIdFileInfoChanging(int value);
        partial void OnIdFileInfoChanged();

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int IdChangeInfo
        {
            get
            {
                return _IdChangeInfo;
            }
            // Same unconditional change reporting as IdTObject and IdFileInfo.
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

        /// <summary>
        /// XmlIgnore and SoapIgnore keep XML and SOAP serializers off this navigation property,
        /// while DataMember keeps it in data-contract serialization, where IsReference on the class
        /// lets shared or cyclic references be written once.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TObject_File_pms_TObject", "pms_TObject")]
        public pms_TObject pms_TObject
        {
            get
            {
                // Returns the Value of the EntityReference, which is null until the related
                // pms_TObject is attached or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_TObject_File_pms_TObject", "pms_TObject").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_TObject_File_pms_TObject", "pms_TObject").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, for callers that need Load, IsLoaded or the
        /// EntityKey rather than the entity; Browsable(false) hides it from property grids.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<pms_TObject> pms_TObjectReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject>("ShipManager.FK_pms_TObject_File_pms_TObject", "pms_TObject");
            }
            set
            {
                // A null assignment is ignored, leaving the existing reference in place; only a
                // non-null reference is handed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_TObject>("ShipManager.FK_pms_TObject_File_pms_TObject", "pms_TObject", value);
                }
            }
        }
    
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Object_File_pms_TObject_File", "pms_Object_File")]
        public EntityCollection<pms_Object_File> pms_Object_Files
        {
            get
            {
                // Returns the live EntityCollection of related pms_Object_File entities, so adding
                // to or removing from it changes the relationships rather than a copy.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<DBServices.EDM.pms_Object_File>("ShipManager.FK_pms_Object_File_pms_TObject_File", "pms_Object_File");
            }
            set
            {
                // As with the references, assigning null does nothing.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<DBServices.EDM.pms_Object_File>("ShipManager.FK_pms_Object_File_pms_TObject_File", "pms_Object_File", value);
                }
            }
        }
    
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TObject_File_pms_ChangeInfo1", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_TObject_File_pms_ChangeInfo1", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_TObject_File_pms_ChangeInfo1", "C_ChangeInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_TObject_File_pms_ChangeInfo1", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.C_ChangeInfo>("ShipManager.FK_pms_TObject_File_pms_ChangeInfo1", "C_ChangeInfo", value);
                }
            }
        }
    
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_TObject_File__FileInfo1", "pms_FileLibInfo")]
        public pms_FileLibInfo pms_FileLibInfo
        {
            get
            {
                // Getter and setter work on one EntityReference, so setting this property is the
                // same as setting pms_FileLibInfoReference.Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_TObject_File__FileInfo1", "pms_FileLibInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileLibInfo>("ShipManager.FK_pms_TObject_File__FileInfo1", "pms_FileLibInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<pms_FileLibInfo> pms_FileLibInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<DBServices.EDM.pms_FileLibInfo>("ShipManager.FK_pms_TObject_File__FileInfo1", "pms_FileLibInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<DBServices.EDM.pms_FileLibInfo>("ShipManager.FK_pms_TObject_File__FileInfo1", "pms_FileLibInfo", value);
                }
            }
        }
    }
}
