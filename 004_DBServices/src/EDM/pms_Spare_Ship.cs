using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Spare_pms_ChangeInfo1", "pms_Spare_Ship", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Spare_Ship), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Spare_pms_SpareLib", "pms_SpareLib", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_SpareLib), "pms_Spare_Ship", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Spare_Ship), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_Spare_Ship")]
    public partial class pms_Spare_Ship : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int _IdSpareLib;
        private int? _IdShip;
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
        public int? IdShip
        {
            get { return _IdShip; }
            set
            {
                ReportPropertyChanging("IdShip");
                _IdShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShip");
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

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Spare_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Spare_pms_ChangeInfo1", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Spare_pms_ChangeInfo1", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Spare_pms_ChangeInfo1", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_pms_Spare_pms_ChangeInfo1", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Spare_pms_SpareLib", "pms_SpareLib")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_SpareLib pms_SpareLib
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_Spare_pms_SpareLib", "pms_SpareLib").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_Spare_pms_SpareLib", "pms_SpareLib").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_SpareLib> pms_SpareLibReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_SpareLib>("ShipManager.FK_pms_Spare_pms_SpareLib", "pms_SpareLib"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_SpareLib>("ShipManager.FK_pms_Spare_pms_SpareLib", "pms_SpareLib", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_SpareOrderItem_pms_Spare_Ship", "pms_SpareOrderItem")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_SpareOrderItem> pms_SpareOrderItems
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_pms_Spare_Ship", "pms_SpareOrderItem"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_SpareOrderItem>("ShipManager.FK_pms_SpareOrderItem_pms_Spare_Ship", "pms_SpareOrderItem", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobSpare_pms_Spare_Ship", "pms_Job_Spare")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Job_Spare> pms_Job_Spares
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Job_Spare>("ShipManager.FK_pms_JobSpare_pms_Spare_Ship", "pms_Job_Spare"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Job_Spare>("ShipManager.FK_pms_JobSpare_pms_Spare_Ship", "pms_Job_Spare", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_ObjectSpare_pms_Spare_Ship", "pms_Object_Spare")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Object_Spare> pms_Object_Spares
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Object_Spare>("ShipManager.FK_pms_ObjectSpare_pms_Spare_Ship", "pms_Object_Spare"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Object_Spare>("ShipManager.FK_pms_ObjectSpare_pms_Spare_Ship", "pms_Object_Spare", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Spare_File_pms_Spare_Ship", "pms_Spare_File")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Spare_File> pms_Spare_Files
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Spare_File>("ShipManager.FK_pms_Spare_File_pms_Spare_Ship", "pms_Spare_File"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Spare_File>("ShipManager.FK_pms_Spare_File_pms_Spare_Ship", "pms_Spare_File", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_StoreItem_pms_Spare_Ship", "pms_StoreItem")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_StoreItem> pms_StoreItems
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_StoreItem>("ShipManager.FK_pms_StoreItem_pms_Spare_Ship", "pms_StoreItem"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_StoreItem>("ShipManager.FK_pms_StoreItem_pms_Spare_Ship", "pms_StoreItem", value);
            }
        }
    }
}
