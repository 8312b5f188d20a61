/*
 * Extends C_ChangeInfo with navigation collections for the ShipManager entities that point at a
 * change record: conventions, convention used records, hours journal records, DMS documents,
 * titles, partitions, SMS change documents, SMS documents, SMS partitions, rows of
 * dms_smsDocument_Ship_NotVisible, and dms_FileInfo through two different keys. Each getter asks
 * the entity's relationship manager for the many end of one named association, so the collection
 * it hands back is the live related set, whether or not its rows are loaded yet. Each setter
 * passes a non-null collection to InitializeRelatedCollection and ignores null. Every relationship
 * string carries the ShipManager prefix and has to match the association named in the property's
 * attribute.
 */
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DBServices.EDM
{
    public partial class C_ChangeInfo
    {
        /// <summary>
        /// Many ch_Convention rows can refer to one change record; the attribute binds this
        /// property to FK_ch_Convention__ChangeInfo, and the string in both calls must name the
        /// same association with its namespace prefix. XmlIgnore and SoapIgnore keep it out of XML
        /// and SOAP output, while DataMember keeps it in data-contract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_Convention__ChangeInfo", "ch_Convention")]
        [DataMemberAttribute()]
        public EntityCollection<ch_Convention> ch_Conventions
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_Convention>("ShipManager.FK_ch_Convention__ChangeInfo", "ch_Convention");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_Convention>("ShipManager.FK_ch_Convention__ChangeInfo", "ch_Convention", value);
                }
            }
        }

        /// <summary>
        /// Same pattern for ch_ConventionUsedRecord; the second argument is the target role name,
        /// which in every property of this class equals the entity type name.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_ConventionUsedRecord__ChangeInfo", "ch_ConventionUsedRecord")]
        [DataMemberAttribute()]
        public EntityCollection<ch_ConventionUsedRecord> ch_ConventionUsedRecords
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_ConventionUsedRecord>("ShipManager.FK_ch_ConventionUsedRecord__ChangeInfo", "ch_ConventionUsedRecord");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_ConventionUsedRecord>("ShipManager.FK_ch_ConventionUsedRecord__ChangeInfo", "ch_ConventionUsedRecord", value);
                }
            }
        }

        /// <summary>
        /// The property carries the type name ch_HoursJournalRecord although it holds a collection;
        /// the getter does not query the database itself, rows appear once they are loaded, or
        /// through lazy loading when the context has it switched on.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_HoursJournalRecord__ChangeInfo", "ch_HoursJournalRecord")]
        [DataMemberAttribute()]
        public EntityCollection<ch_HoursJournalRecord> ch_HoursJournalRecord
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_HoursJournalRecord>("ShipManager.FK_ch_HoursJournalRecord__ChangeInfo", "ch_HoursJournalRecord");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_HoursJournalRecord>("ShipManager.FK_ch_HoursJournalRecord__ChangeInfo", "ch_HoursJournalRecord", value);
                }
            }
        }

        /// <summary>
        /// The dms_Document rows that refer to this change record through
        /// FK_dms_Document__ChangeInfo; this property too carries the type name, not a plural.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_Document__ChangeInfo", "dms_Document")]
        [DataMemberAttribute()]
        public EntityCollection<dms_Document> dms_Document
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_Document>("ShipManager.FK_dms_Document__ChangeInfo", "dms_Document");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_Document>("ShipManager.FK_dms_Document__ChangeInfo", "dms_Document", value);
                }
            }
        }

        /// <summary>
        /// The dms_DocumentTitle rows tied to this change record through
        /// FK_dms_DocumentTitle__ChangeInfo, read and initialized by the same two calls as the
        /// other collections.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_DocumentTitle__ChangeInfo", "dms_DocumentTitle")]
        [DataMemberAttribute()]
        public EntityCollection<dms_DocumentTitle> dms_DocumentTitle
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_DocumentTitle>("ShipManager.FK_dms_DocumentTitle__ChangeInfo", "dms_DocumentTitle");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_DocumentTitle>("ShipManager.FK_dms_DocumentTitle__ChangeInfo", "dms_DocumentTitle", value);
                }
            }
        }

        /// <summary>
        /// First of two collections of dms_FileInfo: this one follows FK_dms_FileInfo__ChangeInfo,
        /// so it holds only the file rows linked by that key.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_FileInfo__ChangeInfo", "dms_FileInfo")]
        [DataMemberAttribute()]
        public EntityCollection<dms_FileInfo> dms_FileInfo
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_FileInfo>("ShipManager.FK_dms_FileInfo__ChangeInfo", "dms_FileInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_FileInfo>("ShipManager.FK_dms_FileInfo__ChangeInfo", "dms_FileInfo", value);
                }
            }
        }

        /// <summary>
        /// The second dms_FileInfo collection follows FK_dms_FileInfo__ChangeInfoFileData; a file
        /// row can reach a change record through each key, and the two properties differ only in
        /// the relationship name, which is all that keeps the two sets apart, so the strings in the
        /// attribute and in both calls must stay paired.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_FileInfo__ChangeInfoFileData", "dms_FileInfo")]
        [DataMemberAttribute()]
        public EntityCollection<dms_FileInfo> dms_FileInfo1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_FileInfo>("ShipManager.FK_dms_FileInfo__ChangeInfoFileData", "dms_FileInfo");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_FileInfo>("ShipManager.FK_dms_FileInfo__ChangeInfoFileData", "dms_FileInfo", value);
                }
            }
        }

        /// <summary>
        /// The dms_Partition rows tied to this change record; DMS_Partition wraps such rows and its
        /// loader includes the change record when it reads one by id.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_Partition__ChangeInfo", "dms_Partition")]
        [DataMemberAttribute()]
        public EntityCollection<dms_Partition> dms_Partition
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_Partition>("ShipManager.FK_dms_Partition__ChangeInfo", "dms_Partition");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_Partition>("ShipManager.FK_dms_Partition__ChangeInfo", "dms_Partition", value);
                }
            }
        }

        /// <summary>
        /// The dms_smsChangeDocument rows linked through FK_dms_smsChangeDocument__ChangeInfo.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsChangeDocument__ChangeInfo", "dms_smsChangeDocument")]
        [DataMemberAttribute()]
        public EntityCollection<dms_smsChangeDocument> dms_smsChangeDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_smsChangeDocument>("ShipManager.FK_dms_smsChangeDocument__ChangeInfo", "dms_smsChangeDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_smsChangeDocument>("ShipManager.FK_dms_smsChangeDocument__ChangeInfo", "dms_smsChangeDocument", value);
                }
            }
        }

        /// <summary>
        /// The dms_smsDocument rows linked through FK_dms_smsDocument__ChangeInfo.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsDocument__ChangeInfo", "dms_smsDocument")]
        [DataMemberAttribute()]
        public EntityCollection<dms_smsDocument> dms_smsDocuments
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_smsDocument>("ShipManager.FK_dms_smsDocument__ChangeInfo", "dms_smsDocument");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_smsDocument>("ShipManager.FK_dms_smsDocument__ChangeInfo", "dms_smsDocument", value);
                }
            }
        }

        /// <summary>
        /// The dms_smsPartition rows linked through FK_dms_smsPartition__ChangeInfo.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsPartition__ChangeInfo", "dms_smsPartition")]
        [DataMemberAttribute()]
        public EntityCollection<dms_smsPartition> dms_smsPartitions
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_smsPartition>("ShipManager.FK_dms_smsPartition__ChangeInfo", "dms_smsPartition");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_smsPartition>("ShipManager.FK_dms_smsPartition__ChangeInfo", "dms_smsPartition", value);
                }
            }
        }

        /// <summary>
        /// Here the relationship name FK_dms_smsDocument_pms_ChangeInfo does not follow the type
        /// name dms_smsDocument_Ship_NotVisible, so it has to be copied exactly into the attribute
        /// and into both calls for the relationship manager to find the association.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_dms_smsDocument_pms_ChangeInfo", "dms_smsDocument_Ship_NotVisible")]
        [DataMemberAttribute()]
        public EntityCollection<dms_smsDocument_Ship_NotVisible> dms_smsDocument_Ship_NotVisible
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<dms_smsDocument_Ship_NotVisible>("ShipManager.FK_dms_smsDocument_pms_ChangeInfo", "dms_smsDocument_Ship_NotVisible");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<dms_smsDocument_Ship_NotVisible>("ShipManager.FK_dms_smsDocument_pms_ChangeInfo", "dms_smsDocument_Ship_NotVisible", value);
                }
            }
        }
    }
}
