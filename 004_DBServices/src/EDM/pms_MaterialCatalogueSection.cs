using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_MCatalogSection_pms_MCatalogue", "pms_MaterialCatalogue", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_MaterialCatalogue), "pms_MaterialCatalogueSection", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_MaterialCatalogueSection), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_MaterialCatalogueSection_pms_ChangeInfo1", "pms_MaterialCatalogueSection", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_MaterialCatalogueSection), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_MaterialCatalogueSection")]
    public partial class pms_MaterialCatalogueSection : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int _IdMaterialCatalogue;
        private int? _IdParent;
        private string _Name;
        private string _Ref1C;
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
        public int IdMaterialCatalogue
        {
            get { return _IdMaterialCatalogue; }
            set
            {
                ReportPropertyChanging("IdMaterialCatalogue");
                _IdMaterialCatalogue = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdMaterialCatalogue");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdParent
        {
            get { return _IdParent; }
            set
            {
                ReportPropertyChanging("IdParent");
                _IdParent = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdParent");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public string Name
        {
            get { return _Name; }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Ref1C
        {
            get { return _Ref1C; }
            set
            {
                ReportPropertyChanging("Ref1C");
                _Ref1C = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Ref1C");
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

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_MaterialCatalogueSection_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_MaterialCatalogueSection_pms_ChangeInfo1", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_MaterialCatalogueSection_pms_ChangeInfo1", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_MaterialCatalogueSection_pms_ChangeInfo1", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_MaterialCatalogueSection_pms_ChangeInfo1", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_MCatalogSection_pms_MCatalogue", "pms_MaterialCatalogue")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_MaterialCatalogue pms_MaterialCatalogue
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_MaterialCatalogue>("ShipManager.FK_pms_MCatalogSection_pms_MCatalogue", "pms_MaterialCatalogue").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_MaterialCatalogue>("ShipManager.FK_pms_MCatalogSection_pms_MCatalogue", "pms_MaterialCatalogue").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_MaterialCatalogue> pms_MaterialCatalogueReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_MaterialCatalogue>("ShipManager.FK_pms_MCatalogSection_pms_MCatalogue", "pms_MaterialCatalogue"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_MaterialCatalogue>("ShipManager.FK_pms_MCatalogSection_pms_MCatalogue", "pms_MaterialCatalogue", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_CatalogueSpare_pms_MaterialCatalogueSection", "pms_SpareLib")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_SpareLib> pms_SpareLibs
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareLib>("ShipManager.FK_pms_CatalogueSpare_pms_MaterialCatalogueSection", "pms_SpareLib"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareLib>("ShipManager.FK_pms_CatalogueSpare_pms_MaterialCatalogueSection", "pms_SpareLib", value);
            }
        }
    }
}
