using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_mrv_Report_EmissionSource__ChangeInfo", "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), "mrv_Report_EmissionSource", RelationshipMultiplicity.Many, typeof(DBServices.EDM.mrv_Report_EmissionSource), true)]

namespace DBServices.EDM
{
    /// <summary>
    /// Emission source of a ship for the MRV reports, with the monitoring methods A to D it uses.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ShipManager", Name="mrv_Report_EmissionSource")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class mrv_Report_EmissionSource : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        #region Primitive Properties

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
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> IdShip
        {
            get
            {
                return _IdShip;
            }
            set
            {
                ReportPropertyChanging("IdShip");
                _IdShip = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdShip");
            }
        }
        private global::System.Nullable<int> _IdShip;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public string EmissionSource
        {
            get
            {
                return _EmissionSource;
            }
            set
            {
                ReportPropertyChanging("EmissionSource");
                _EmissionSource = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("EmissionSource");
            }
        }
        private string _EmissionSource;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool A
        {
            get
            {
                return _A;
            }
            set
            {
                ReportPropertyChanging("A");
                _A = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("A");
            }
        }
        private bool _A;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool B
        {
            get
            {
                return _B;
            }
            set
            {
                ReportPropertyChanging("B");
                _B = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("B");
            }
        }
        private bool _B;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool C
        {
            get
            {
                return _C;
            }
            set
            {
                ReportPropertyChanging("C");
                _C = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("C");
            }
        }
        private bool _C;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public bool D
        {
            get
            {
                return _D;
            }
            set
            {
                ReportPropertyChanging("D");
                _D = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("D");
            }
        }
        private bool _D;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string LevelOfUncert
        {
            get
            {
                return _LevelOfUncert;
            }
            set
            {
                ReportPropertyChanging("LevelOfUncert");
                _LevelOfUncert = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("LevelOfUncert");
            }
        }
        private string _LevelOfUncert;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<int> IDOuter
        {
            get
            {
                return _IDOuter;
            }
            set
            {
                ReportPropertyChanging("IDOuter");
                _IDOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDOuter");
            }
        }
        private global::System.Nullable<int> _IDOuter;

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
                ReportPropertyChanging("IdChangeInfo");
                _IdChangeInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdChangeInfo");
            }
        }
        private int _IdChangeInfo;

        #endregion
        #region Navigation Properties

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_mrv_Report_EmissionSource__ChangeInfo", "C_ChangeInfo")]
        public C_ChangeInfo C_ChangeInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_Report_EmissionSource__ChangeInfo", "C_ChangeInfo").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_Report_EmissionSource__ChangeInfo", "C_ChangeInfo").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_Report_EmissionSource__ChangeInfo", "C_ChangeInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK_mrv_Report_EmissionSource__ChangeInfo", "C_ChangeInfo", value);
                }
            }
        }

        #endregion
    }
}
