using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("UsualEntity", "FK__RemoveCommand__Ship", "C_Ship", RelationshipMultiplicity.ZeroOrOne, typeof(DBServices.EDM.C_Ship), "C_RemoveCommand", RelationshipMultiplicity.Many, typeof(DBServices.EDM.C_RemoveCommand), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "UsualEntity", Name = "C_RemoveCommand")]
    public partial class C_RemoveCommand : EntityObject
    {
        private int _Id;
        private int? _IdShip;
        private int _EntityType;
        private int? _IdEntity;
        private int? _IDEntityOuter;
        private DateTime _CommandDate;
        private bool _IsReject;
        private int _ProgramVersion_1;
        private int _ProgramVersion_2;
        private int _ProgramVersion_3;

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
        public int EntityType
        {
            get { return _EntityType; }
            set
            {
                ReportPropertyChanging("EntityType");
                _EntityType = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EntityType");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IdEntity
        {
            get { return _IdEntity; }
            set
            {
                ReportPropertyChanging("IdEntity");
                _IdEntity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdEntity");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public int? IDEntityOuter
        {
            get { return _IDEntityOuter; }
            set
            {
                ReportPropertyChanging("IDEntityOuter");
                _IDEntityOuter = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IDEntityOuter");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public DateTime CommandDate
        {
            get { return _CommandDate; }
            set
            {
                ReportPropertyChanging("CommandDate");
                _CommandDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CommandDate");
            }
        }

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public bool IsReject
        {
            get { return _IsReject; }
            set
            {
                ReportPropertyChanging("IsReject");
                _IsReject = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsReject");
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

        [EdmRelationshipNavigationProperty("UsualEntity", "FK__RemoveCommand__Ship", "C_Ship")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_Ship C_Ship
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Ship>("UsualEntity.FK__RemoveCommand__Ship", "C_Ship").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Ship>("UsualEntity.FK__RemoveCommand__Ship", "C_Ship").Value = value; }
        }
    }
}
