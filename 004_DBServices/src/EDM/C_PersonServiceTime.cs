using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK__PersonServiceTime__ChangeInfo", "C_ChangeInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ChangeInfo), "C_PersonServiceTime", RelationshipMultiplicity.Many, typeof(DBServices.EDM.C_PersonServiceTime), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK__PersonServiceTime__Person", "C_Person", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_Person), "C_PersonServiceTime", RelationshipMultiplicity.Many, typeof(DBServices.EDM.C_PersonServiceTime), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "C_PersonServiceTime")]
    public partial class C_PersonServiceTime : EntityObject, IC_EntityWithChangeInfo, IC_LogRecordWithChangeInfo
    {
        private int _Id;
        private int _IdPerson;
        private DateTime _DateFrom;
        private DateTime? _DateTo;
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
        public int IdPerson
        {
            get { return _IdPerson; }
            set
            {
                ReportPropertyChanging("IdPerson");
                _IdPerson = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPerson");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public DateTime DateFrom
        {
            get { return _DateFrom; }
            set
            {
                ReportPropertyChanging("DateFrom");
                _DateFrom = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateFrom");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? DateTo
        {
            get { return _DateTo; }
            set
            {
                ReportPropertyChanging("DateTo");
                _DateTo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DateTo");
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

        [EdmRelationshipNavigationProperty("ShipManager", "FK__PersonServiceTime__ChangeInfo", "C_ChangeInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ChangeInfo C_ChangeInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK__PersonServiceTime__ChangeInfo", "C_ChangeInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK__PersonServiceTime__ChangeInfo", "C_ChangeInfo").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_ChangeInfo> C_ChangeInfoReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ChangeInfo>("ShipManager.FK__PersonServiceTime__ChangeInfo", "C_ChangeInfo"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_ChangeInfo>("ShipManager.FK__PersonServiceTime__ChangeInfo", "C_ChangeInfo", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK__PersonServiceTime__Person", "C_Person")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_Person C_Person
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK__PersonServiceTime__Person", "C_Person").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK__PersonServiceTime__Person", "C_Person").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<C_Person> C_PersonReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Person>("ShipManager.FK__PersonServiceTime__Person", "C_Person"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<C_Person>("ShipManager.FK__PersonServiceTime__Person", "C_Person", value);
            }
        }
    }
}
