using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_ObjectSpare_pms_ChangeInfo1", "pms_Object_Spare", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Object_Spare), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_ObjectSpare_pms_Object", "pms_Object_Spare", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Object_Spare), "pms_Object", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_Object), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_ObjectSpare_pms_Spare_Ship", "pms_Object_Spare", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Object_Spare), "pms_Spare_Ship", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_Spare_Ship), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_ObjectSpare_pms_TObjectSpare", "pms_Object_Spare", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Object_Spare), "pms_TObject_Spare", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.pms_TObject_Spare), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_Object_Spare")]
    public partial class pms_Object_Spare : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int _IdObject;
        private int _IdSpare;
        private int? _IdTObject_Spare;
        private decimal? _RequiredNumber;
        private decimal? _RequiredNumber_OldCopy;
        private int? _IDOuter;
        private int _IdChangeInfo;

        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdObject
        {
            get { return _IdObject; }
            set
            {
                ReportPropertyChanging("IdObject");
                _IdObject = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdObject");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdSpare
        {
            get { return _IdSpare; }
            set
            {
                ReportPropertyChanging("IdSpare");
                _IdSpare = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSpare");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdTObject_Spare
        {
            get { return _IdTObject_Spare; }
            set
            {
                ReportPropertyChanging("IdTObject_Spare");
                _IdTObject_Spare = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdTObject_Spare");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? RequiredNumber
        {
            get { return _RequiredNumber; }
            set
            {
                ReportPropertyChanging("RequiredNumber");
                _RequiredNumber = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RequiredNumber");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? RequiredNumber_OldCopy
        {
            get { return _RequiredNumber_OldCopy; }
            set
            {
                ReportPropertyChanging("RequiredNumber_OldCopy");
                _RequiredNumber_OldCopy = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RequiredNumber_OldCopy");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IDOuter
        {
            get { return _IDOuter; }
            set
            {
                ReportPropertyChanging("IDOuter");
                _IDOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdChangeInfo
        {
            get { return _IdChangeInfo; }
            set
            {
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_ObjectSpare_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_ObjectSpare_pms_ChangeInfo1", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_ObjectSpare_pms_ChangeInfo1", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_ObjectSpare_pms_ChangeInfo1", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_ObjectSpare_pms_ChangeInfo1", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_ObjectSpare_pms_Object", "pms_Object")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Object pms_Object
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_ObjectSpare_pms_Object", "pms_Object").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_ObjectSpare_pms_Object", "pms_Object").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Object> pms_ObjectReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Object>("ShipManager.FK_pms_ObjectSpare_pms_Object", "pms_Object"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Object>("ShipManager.FK_pms_ObjectSpare_pms_Object", "pms_Object", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_ObjectSpare_pms_TObjectSpare", "pms_TObject_Spare")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_TObject_Spare pms_TObject_Spare
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject_Spare>("ShipManager.FK_pms_ObjectSpare_pms_TObjectSpare", "pms_TObject_Spare").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject_Spare>("ShipManager.FK_pms_ObjectSpare_pms_TObjectSpare", "pms_TObject_Spare").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_TObject_Spare> pms_TObject_SpareReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_TObject_Spare>("ShipManager.FK_pms_ObjectSpare_pms_TObjectSpare", "pms_TObject_Spare"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_TObject_Spare>("ShipManager.FK_pms_ObjectSpare_pms_TObjectSpare", "pms_TObject_Spare", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_ObjectSpare_pms_Spare_Ship", "pms_Spare_Ship")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Spare_Ship pms_Spare_Ship
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_ObjectSpare_pms_Spare_Ship", "pms_Spare_Ship").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_ObjectSpare_pms_Spare_Ship", "pms_Spare_Ship").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Spare_Ship> pms_Spare_ShipReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_ObjectSpare_pms_Spare_Ship", "pms_Spare_Ship"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Spare_Ship>("ShipManager.FK_pms_ObjectSpare_pms_Spare_Ship", "pms_Spare_Ship", value);
            }
        }
    }
}
