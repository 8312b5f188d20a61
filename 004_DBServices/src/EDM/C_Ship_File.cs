using System;
using System.ComponentModel;
using System.Data.Metadata.Edm;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmRelationshipAttribute("UsualEntity", "FK_Ship_File__Ship", "C_Ship_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.C_Ship_File), "C_Ship", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_Ship), true)]
[assembly: EdmRelationshipAttribute("UsualEntity", "FK__Ship_File__AttachedFileInfo", "C_Ship_File", RelationshipMultiplicity.Many, typeof(DBServices.EDM.C_Ship_File), "C_AttachedFileInfo", RelationshipMultiplicity.One, typeof(DBServices.EDM.C_AttachedFileInfo), true)]

namespace DBServices.EDM
{
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName = "UsualEntity", Name = "C_Ship_File")]
    public partial class C_Ship_File : EntityObject
    {
        private int _Id;
        private int _IdShip;
        private int _IdFileInfo;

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
        public int IdShip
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
        public int IdFileInfo
        {
            get { return _IdFileInfo; }
            set
            {
                ReportPropertyChanging("IdFileInfo");
                _IdFileInfo = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdFileInfo");
            }
        }

        [EdmRelationshipNavigationProperty("UsualEntity", "FK__Ship_File__AttachedFileInfo", "C_AttachedFileInfo")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_AttachedFileInfo C_AttachedFileInfo
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_AttachedFileInfo>("UsualEntity.FK__Ship_File__AttachedFileInfo", "C_AttachedFileInfo").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_AttachedFileInfo>("UsualEntity.FK__Ship_File__AttachedFileInfo", "C_AttachedFileInfo").Value = value; }
        }

        [EdmRelationshipNavigationProperty("UsualEntity", "FK_Ship_File__Ship", "C_Ship")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public C_Ship C_Ship
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Ship>("UsualEntity.FK_Ship_File__Ship", "C_Ship").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<C_Ship>("UsualEntity.FK_Ship_File__Ship", "C_Ship").Value = value; }
        }
    }
}
