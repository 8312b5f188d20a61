using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK__ShipSetting_pms_ChangeInfo", "C_ShipSetting", RelationshipMultiplicity.Many, typeof(DBServices.EDM.C_ShipSetting), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "C_ShipSetting")]
    public partial class C_ShipSetting : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int? _IdShip;
        private string _Prefix;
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
        public string Prefix
        {
            get { return _Prefix; }
            set
            {
                ReportPropertyChanging("Prefix");
                _Prefix = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Prefix");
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

        [EdmRelationshipNavigationProperty("ShipManager", "FK__ShipSetting_pms_ChangeInfo", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK__ShipSetting_pms_ChangeInfo", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK__ShipSetting_pms_ChangeInfo", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK__ShipSetting_pms_ChangeInfo", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK__ShipSetting_pms_ChangeInfo", "C_ChangeInfo", value);
            }
        }
    }
}
