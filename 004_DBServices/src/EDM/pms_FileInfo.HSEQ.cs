/*
 * Extends the pms_FileInfo entity with two collection navigation properties that reach the
 * inspection-file and observation-file rows pointing at a file. Each collection comes from the
 * entity's relationship manager by relationship and role name, so it is live: adding or removing
 * items changes the association the context will save. The setters install a supplied collection
 * only when it is non-null.
 */
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DBServices.EDM
{
    /// <summary>
    /// The links of the common file store to inspections and observations (HSEQ).
    /// </summary>
    public partial class pms_FileInfo
    {
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Inspection_File_pms_FileInfo", "hseq_Inspection_File")]
        public EntityCollection<hseq_Inspection_File> hseq_Inspection_Files
        {
            get
            {
                // The collection holds only rows already loaded or attached; calling Load() on it
                // fetches the rest from the store.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<hseq_Inspection_File>("ShipManager.FK_hseq_Inspection_File_pms_FileInfo", "hseq_Inspection_File");
            }
            set
            {
                // Null is skipped so the current collection is kept.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<hseq_Inspection_File>("ShipManager.FK_hseq_Inspection_File_pms_FileInfo", "hseq_Inspection_File", value);
                }
            }
        }

        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_hseq_Observation_File_pms_FileInfo", "hseq_Observation_File")]
        public EntityCollection<hseq_Observation_File> hseq_Observation_Files
        {
            get
            {
                // This is the same pattern as hseq_Inspection_Files, and the relationship and role
                // strings must match the model exactly for the lookup to succeed.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<hseq_Observation_File>("ShipManager.FK_hseq_Observation_File_pms_FileInfo", "hseq_Observation_File");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<hseq_Observation_File>("ShipManager.FK_hseq_Observation_File_pms_FileInfo", "hseq_Observation_File", value);
                }
            }
        }
    }
}
