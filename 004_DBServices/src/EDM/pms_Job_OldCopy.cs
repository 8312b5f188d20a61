using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("ShipManager", "FK_pms_Job_OldCopy_pms_Job", "pms_Job_OldCopy", RelationshipMultiplicity.Many, typeof(DBServices.EDM.pms_Job_OldCopy), "pms_Job", RelationshipMultiplicity.One, typeof(DBServices.EDM.pms_Job), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "ShipManager", Name = "pms_Job_OldCopy")]
    public partial class pms_Job_OldCopy : EntityObject
    {
        private int _Id;
        private int _IdJob;
        private string _Description;
        private string _InstructionRef;
        private string _Instruction;
        private string _AdditionalInfo;
        private string _Note;
        private int? _IdResponsibleRank;
        private int? _NormPerformance;
        private int? _IdJobType;
        private bool? _IsOneTime;
        private bool? _IsSupervised;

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
        public int IdJob
        {
            get { return _IdJob; }
            set
            {
                ReportPropertyChanging("IdJob");
                _IdJob = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJob");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Description
        {
            get { return _Description; }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string InstructionRef
        {
            get { return _InstructionRef; }
            set
            {
                ReportPropertyChanging("InstructionRef");
                _InstructionRef = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("InstructionRef");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string Instruction
        {
            get { return _Instruction; }
            set
            {
                ReportPropertyChanging("Instruction");
                _Instruction = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Instruction");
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
        public string Note
        {
            get { return _Note; }
            set
            {
                ReportPropertyChanging("Note");
                _Note = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Note");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdResponsibleRank
        {
            get { return _IdResponsibleRank; }
            set
            {
                ReportPropertyChanging("IdResponsibleRank");
                _IdResponsibleRank = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdResponsibleRank");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? NormPerformance
        {
            get { return _NormPerformance; }
            set
            {
                ReportPropertyChanging("NormPerformance");
                _NormPerformance = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("NormPerformance");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdJobType
        {
            get { return _IdJobType; }
            set
            {
                ReportPropertyChanging("IdJobType");
                _IdJobType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdJobType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public bool? IsOneTime
        {
            get { return _IsOneTime; }
            set
            {
                ReportPropertyChanging("IsOneTime");
                _IsOneTime = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsOneTime");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public bool? IsSupervised
        {
            get { return _IsSupervised; }
            set
            {
                ReportPropertyChanging("IsSupervised");
                _IsSupervised = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsSupervised");
            }
        }

        [EdmRelationshipNavigationProperty("ShipManager", "FK_pms_Job_OldCopy_pms_Job", "pms_Job")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public pms_Job pms_Job
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_Job_OldCopy_pms_Job", "pms_Job").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_Job_OldCopy_pms_Job", "pms_Job").Value = value; }
        }

        [Browsable(false)]
        [DataMember]
        public EntityReference<pms_Job> pms_JobReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<pms_Job>("ShipManager.FK_pms_Job_OldCopy_pms_Job", "pms_Job"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<pms_Job>("ShipManager.FK_pms_Job_OldCopy_pms_Job", "pms_Job", value);
            }
        }
    }
}
