using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobHistoryRecord_File_pms_FileInfoManagedByShip", "pms_JobHistoryRecord_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobHistoryRecord_File), "pms_FileInfoManagedByShip", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_FileInfoManagedByShip), true)]
[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_JobHistoryRecord_File_pms_JobHistoryRecord", "pms_JobHistoryRecord_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_JobHistoryRecord_File), "pms_JobHistoryRecord", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_JobHistoryRecord), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_JobHistoryRecord_File")]
    public partial class pms_JobHistoryRecord_File : EntityObject
    {
        private int _Id;
        private int _IdJobHistoryRecord;
        private int _IdFile;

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
        public int IdJobHistoryRecord
        {
            get { return _IdJobHistoryRecord; }
            set
            {
                ReportPropertyChanging("IdJobHistoryRecord");
                _IdJobHistoryRecord = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJobHistoryRecord");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdFile
        {
            get { return _IdFile; }
            set
            {
                ReportPropertyChanging("IdFile");
                _IdFile = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdFile");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryRecord_File_pms_FileInfoManagedByShip", "pms_FileInfoManagedByShip")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_FileInfoManagedByShip pms_FileInfoManagedByShip
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfoManagedByShip>("ShipManager.FK_pms_JobHistoryRecord_File_pms_FileInfoManagedByShip", "pms_FileInfoManagedByShip").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfoManagedByShip>("ShipManager.FK_pms_JobHistoryRecord_File_pms_FileInfoManagedByShip", "pms_FileInfoManagedByShip").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_FileInfoManagedByShip> pms_FileInfoManagedByShipReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_FileInfoManagedByShip>("ShipManager.FK_pms_JobHistoryRecord_File_pms_FileInfoManagedByShip", "pms_FileInfoManagedByShip"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_FileInfoManagedByShip>("ShipManager.FK_pms_JobHistoryRecord_File_pms_FileInfoManagedByShip", "pms_FileInfoManagedByShip", value);
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_JobHistoryRecord_File_pms_JobHistoryRecord", "pms_JobHistoryRecord")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_JobHistoryRecord pms_JobHistoryRecord
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryRecord_File_pms_JobHistoryRecord", "pms_JobHistoryRecord").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryRecord_File_pms_JobHistoryRecord", "pms_JobHistoryRecord").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_JobHistoryRecord> pms_JobHistoryRecordReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryRecord_File_pms_JobHistoryRecord", "pms_JobHistoryRecord"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_JobHistoryRecord>("ShipManager.FK_pms_JobHistoryRecord_File_pms_JobHistoryRecord", "pms_JobHistoryRecord", value);
            }
        }
    }
}
