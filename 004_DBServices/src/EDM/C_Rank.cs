using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK__Rank_pms_ChangeInfo1", "C_Rank", RelationshipMultiplicity.Many, typeof(DBServices.EDM.C_Rank), "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "C_Rank")]
    public partial class C_Rank : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo, IC_TemplDBSubordinate
    {
        private int _Id;
        private string _Name;
        private bool _IsResponsible;
        private bool _IsActive;
        private int? _IDOuter;
        private int _IdChangeInfo;
        private int? _templdb_Code;
        private int? _templdb_Version;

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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsResponsible
        {
            get { return _IsResponsible; }
            set
            {
                ReportPropertyChanging("IsResponsible");
                _IsResponsible = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsResponsible");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsActive
        {
            get { return _IsActive; }
            set
            {
                ReportPropertyChanging("IsActive");
                _IsActive = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsActive");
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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? templdb_Code
        {
            get { return _templdb_Code; }
            set
            {
                ReportPropertyChanging("templdb_Code");
                _templdb_Code = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("templdb_Code");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? templdb_Version
        {
            get { return _templdb_Version; }
            set
            {
                ReportPropertyChanging("templdb_Version");
                _templdb_Version = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("templdb_Version");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK__Rank_pms_ChangeInfo1", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK__Rank_pms_ChangeInfo1", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK__Rank_pms_ChangeInfo1", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK__Rank_pms_ChangeInfo1", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK__Rank_pms_ChangeInfo1", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Job__Rank", "pms_Job")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<pms_Job> pms_Jobs
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<pms_Job>("ShipManager.FK_pms_Job__Rank", "pms_Job"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<pms_Job>("ShipManager.FK_pms_Job__Rank", "pms_Job", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_ch_RankShedule__Rank", "ch_RankShedule")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<ch_RankShedule> ch_RankShedules
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_RankShedule>("ShipManager.FK_ch_RankShedule__Rank", "ch_RankShedule"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_RankShedule>("ShipManager.FK_ch_RankShedule__Rank", "ch_RankShedule", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK__Person__Rank", "C_Person")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<C_Person> C_Persons
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_Person>("ShipManager.FK__Person__Rank", "C_Person"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_Person>("ShipManager.FK__Person__Rank", "C_Person", value);
            }
        }
    }
}
