using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("UsualEntity", "FK__ExportImportInfo__ExportImportPackage", "C_ExportImportPackage", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_ExportImportPackage), "C_ExportImportInfo", RelationshipMultiplicity.Many, typeof(DBServices.EDM.C_ExportImportInfo), true)]
[assembly: EdmRelationshipAttribute("UsualEntity", "FK__ExportImportInfo__Ship", "C_Ship", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.C_Ship), "C_ExportImportInfo", RelationshipMultiplicity.Many, typeof(DBServices.EDM.C_ExportImportInfo), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "UsualEntity", Name = "C_ExportImportInfo")]
    public partial class C_ExportImportInfo : EntityObject
    {
        private int _Id;
        private int? _IdShip;
        private bool _IsExport;
        private int _Number;
        private int? _PackageSize;
        private DateTime _CreateDate;
        private DateTime? _LoadDate;
        private int? _IdUserCreator;
        private int? _IdUserLoader;
        private string _UserOuterCreator;
        private int _ProgramVersion_1;
        private int _ProgramVersion_2;
        private int _ProgramVersion_3;
        private bool _HasFiles;
        private int _ExecutedPercent;
        private int _RecoveryNumber;
        private bool _IsRecoveryPackage;
        private int _IdPackage;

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

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsExport
        {
            get { return _IsExport; }
            set
            {
                ReportPropertyChanging("IsExport");
                _IsExport = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsExport");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int Number
        {
            get { return _Number; }
            set
            {
                ReportPropertyChanging("Number");
                _Number = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Number");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? PackageSize
        {
            get { return _PackageSize; }
            set
            {
                ReportPropertyChanging("PackageSize");
                _PackageSize = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PackageSize");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public DateTime CreateDate
        {
            get { return _CreateDate; }
            set
            {
                ReportPropertyChanging("CreateDate");
                _CreateDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreateDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? LoadDate
        {
            get { return _LoadDate; }
            set
            {
                ReportPropertyChanging("LoadDate");
                _LoadDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LoadDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdUserCreator
        {
            get { return _IdUserCreator; }
            set
            {
                ReportPropertyChanging("IdUserCreator");
                _IdUserCreator = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdUserCreator");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdUserLoader
        {
            get { return _IdUserLoader; }
            set
            {
                ReportPropertyChanging("IdUserLoader");
                _IdUserLoader = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdUserLoader");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public string UserOuterCreator
        {
            get { return _UserOuterCreator; }
            set
            {
                ReportPropertyChanging("UserOuterCreator");
                _UserOuterCreator = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("UserOuterCreator");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int ProgramVersion_1
        {
            get { return _ProgramVersion_1; }
            set
            {
                ReportPropertyChanging("ProgramVersion_1");
                _ProgramVersion_1 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ProgramVersion_1");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int ProgramVersion_2
        {
            get { return _ProgramVersion_2; }
            set
            {
                ReportPropertyChanging("ProgramVersion_2");
                _ProgramVersion_2 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ProgramVersion_2");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int ProgramVersion_3
        {
            get { return _ProgramVersion_3; }
            set
            {
                ReportPropertyChanging("ProgramVersion_3");
                _ProgramVersion_3 = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ProgramVersion_3");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool HasFiles
        {
            get { return _HasFiles; }
            set
            {
                ReportPropertyChanging("HasFiles");
                _HasFiles = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("HasFiles");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int ExecutedPercent
        {
            get { return _ExecutedPercent; }
            set
            {
                ReportPropertyChanging("ExecutedPercent");
                _ExecutedPercent = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ExecutedPercent");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int RecoveryNumber
        {
            get { return _RecoveryNumber; }
            set
            {
                ReportPropertyChanging("RecoveryNumber");
                _RecoveryNumber = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("RecoveryNumber");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsRecoveryPackage
        {
            get { return _IsRecoveryPackage; }
            set
            {
                ReportPropertyChanging("IsRecoveryPackage");
                _IsRecoveryPackage = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsRecoveryPackage");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int IdPackage
        {
            get { return _IdPackage; }
            set
            {
                ReportPropertyChanging("IdPackage");
                _IdPackage = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdPackage");
            }
        }

        [EdmRelationshipNavigationProperty("UsualEntity", "FK__ExportImportInfo__ExportImportPackage", "C_ExportImportPackage")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_ExportImportPackage C_ExportImportPackage
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ExportImportPackage>("UsualEntity.FK__ExportImportInfo__ExportImportPackage", "C_ExportImportPackage").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_ExportImportPackage>("UsualEntity.FK__ExportImportInfo__ExportImportPackage", "C_ExportImportPackage").Value = value; }
        }

        [EdmRelationshipNavigationProperty("UsualEntity", "FK__ExportImportStepStatistic__ExportImportInfo", "C_ExportImportStepStatistic")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public EntityCollection<C_ExportImportStepStatistic> C_ExportImportStepStatistics
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<C_ExportImportStepStatistic>("UsualEntity.FK__ExportImportStepStatistic__ExportImportInfo", "C_ExportImportStepStatistic"); }
            set
            {
                if (value != null)
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<C_ExportImportStepStatistic>("UsualEntity.FK__ExportImportStepStatistic__ExportImportInfo", "C_ExportImportStepStatistic", value);
            }
        }

        [EdmRelationshipNavigationProperty("UsualEntity", "FK__ExportImportInfo__Ship", "C_Ship")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_Ship C_Ship
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Ship>("UsualEntity.FK__ExportImportInfo__Ship", "C_Ship").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Ship>("UsualEntity.FK__ExportImportInfo__Ship", "C_Ship").Value = value; }
        }
    }
}
