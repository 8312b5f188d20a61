using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobPeriod_OldCopy_pms_JobPeriod", "pms_JobPeriod", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_JobPeriod), "pms_JobPeriod_OldCopy", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobPeriod_OldCopy), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_JobPeriod_OldCopy")]
    public partial class pms_JobPeriod_OldCopy : EntityObject, IPMS_JobPeriodEntity, IPMS_JobNotifyEntity
    {
        private int _Id;
        private int _IdJobPeriod;
        private int? _IdObjCounter;
        private decimal? _Period;
        private decimal? _Notification;
        private int? _Period_year;
        private int? _Period_month;
        private int? _Period_day;
        private int? _Notification_year;
        private int? _Notification_month;
        private int? _Notification_day;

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
        public int IdJobPeriod
        {
            get { return _IdJobPeriod; }
            set
            {
                ReportPropertyChanging("IdJobPeriod");
                _IdJobPeriod = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJobPeriod");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdObjCounter
        {
            get { return _IdObjCounter; }
            set
            {
                ReportPropertyChanging("IdObjCounter");
                _IdObjCounter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdObjCounter");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? Period
        {
            get { return _Period; }
            set
            {
                ReportPropertyChanging("Period");
                _Period = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Period");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public decimal? Notification
        {
            get { return _Notification; }
            set
            {
                ReportPropertyChanging("Notification");
                _Notification = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Notification");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? Period_year
        {
            get { return _Period_year; }
            set
            {
                ReportPropertyChanging("Period_year");
                _Period_year = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Period_year");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? Period_month
        {
            get { return _Period_month; }
            set
            {
                ReportPropertyChanging("Period_month");
                _Period_month = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Period_month");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? Period_day
        {
            get { return _Period_day; }
            set
            {
                ReportPropertyChanging("Period_day");
                _Period_day = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Period_day");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? Notification_year
        {
            get { return _Notification_year; }
            set
            {
                ReportPropertyChanging("Notification_year");
                _Notification_year = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Notification_year");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? Notification_month
        {
            get { return _Notification_month; }
            set
            {
                ReportPropertyChanging("Notification_month");
                _Notification_month = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Notification_month");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? Notification_day
        {
            get { return _Notification_day; }
            set
            {
                ReportPropertyChanging("Notification_day");
                _Notification_day = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Notification_day");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobPeriod_OldCopy_pms_JobPeriod", "pms_JobPeriod")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_JobPeriod pms_JobPeriod
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobPeriod>("ShipManager.FK_pms_JobPeriod_OldCopy_pms_JobPeriod", "pms_JobPeriod").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobPeriod>("ShipManager.FK_pms_JobPeriod_OldCopy_pms_JobPeriod", "pms_JobPeriod").Value = value; }
        }
    }
}
