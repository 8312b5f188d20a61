/*
 * Adds to the C_Person entity a navigation collection of ch_HoursJournalRecord rows. The
 * collection is read and seeded through the entity's RelationshipManager under the
 * ShipManager.FK_ch_HoursJournalRecord__Person association.
 */
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DBServices.EDM
{
    public partial class C_Person
    {
        /// <summary>
        /// DataMember keeps the collection in data contracts, while SoapIgnore and XmlIgnore leave
        /// it out of SOAP and XML serialization.
        /// </summary>
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("ShipManager", "FK_ch_HoursJournalRecord__Person", "ch_HoursJournalRecord")]
        public global::System.Data.Objects.DataClasses.EntityCollection<ch_HoursJournalRecord> ch_HoursJournalRecord
        {
            get
            {
                // Returns the EntityCollection the relationship manager owns, so Add or Remove on
                // it changes the association the context tracks.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ch_HoursJournalRecord>("ShipManager.FK_ch_HoursJournalRecord__Person", "ch_HoursJournalRecord");
            }
            set
            {
                // A null assignment is ignored; a non-null collection is bound to this entity by
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ch_HoursJournalRecord>("ShipManager.FK_ch_HoursJournalRecord__Person", "ch_HoursJournalRecord", value);
                }
            }
        }
    }
}
