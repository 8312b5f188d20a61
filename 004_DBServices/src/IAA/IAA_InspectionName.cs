/*
 * Wraps an inspection-name row of the EDM model as a MainEntity: Id comes from the row key, and
 * the inspection it belongs to is exposed through a new IAA_Inspection wrapper.
 */
using DBServices.EDM;

namespace DBServices.IAA
{
    /// <summary>
    /// Наименование инспекции из справочника, с инспекцией, к которой оно относится.
    /// </summary>
    public class IAA_InspectionName : MainEntity
    {
        internal static string EntitySetName { get { return "iaa_InspectionNames"; } }

        private iaa_InspectionName _entity
        {
            get { return (iaa_InspectionName)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.IdInspName; }
            // Assignments are discarded; the value always comes from the row.
            set { }
        }

        public IAA_Inspection Inspection
        {
            // Builds a new wrapper on every read, so two reads give different objects; null when
            // the row has no inspection.
            get { return _entity.iaa_Inspection != null ? new IAA_Inspection(_entity.iaa_Inspection) : null; }
        }

        internal IAA_InspectionName(iaa_InspectionName entity) : base(EntitySetName, entity) { }

        /// <summary>
        /// Gives a blank instance over a new, unsaved row.
        /// </summary>
        internal override MainEntity GetNewMainEntityObject()
        {
            return new IAA_InspectionName(new iaa_InspectionName());
        }
    }
}
