using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_CatalogueSpare_OldCopy_pms_CatalogueSpare", "pms_SpareLib", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_SpareLib), "pms_SpareLib_OldCopy", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_SpareLib_OldCopy), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_SpareLib_OldCopy")]
    public partial class pms_SpareLib_OldCopy : EntityObject
    {
        private int _Id;
        private int _IdSpareLib;
        private string _CatalogueNumber;
        private string _Name;
        private string _Parameters;
        private int? _Unit;
        private string _AdditionalInfo;
        private int? _IdMCatalogSection;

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
        public int IdSpareLib
        {
            get { return _IdSpareLib; }
            set
            {
                ReportPropertyChanging("IdSpareLib");
                _IdSpareLib = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdSpareLib");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string CatalogueNumber
        {
            get { return _CatalogueNumber; }
            set
            {
                ReportPropertyChanging("CatalogueNumber");
                _CatalogueNumber = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("CatalogueNumber");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Name
        {
            get { return _Name; }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Name");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Parameters
        {
            get { return _Parameters; }
            set
            {
                ReportPropertyChanging("Parameters");
                _Parameters = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Parameters");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? Unit
        {
            get { return _Unit; }
            set
            {
                ReportPropertyChanging("Unit");
                _Unit = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Unit");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string AdditionalInfo
        {
            get { return _AdditionalInfo; }
            set
            {
                ReportPropertyChanging("AdditionalInfo");
                _AdditionalInfo = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("AdditionalInfo");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdMCatalogSection
        {
            get { return _IdMCatalogSection; }
            set
            {
                ReportPropertyChanging("IdMCatalogSection");
                _IdMCatalogSection = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdMCatalogSection");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_CatalogueSpare_OldCopy_pms_CatalogueSpare", "pms_SpareLib")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_SpareLib pms_SpareLib
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_CatalogueSpare_OldCopy_pms_CatalogueSpare", "pms_SpareLib").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_CatalogueSpare_OldCopy_pms_CatalogueSpare", "pms_SpareLib").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_SpareLib> pms_SpareLibReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_CatalogueSpare_OldCopy_pms_CatalogueSpare", "pms_SpareLib"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_SpareLib>("ShipManager.FK_pms_CatalogueSpare_OldCopy_pms_CatalogueSpare", "pms_SpareLib", value);
            }
        }
    }
}
