/*
 * Serializable document title record holding Name_rus, Name_en, Number and FormNumber, nullable
 * Notification and IdPartition, and a required IdPartitionOuter.
 */
using BaseApplicationClasses;

namespace ImportExport.SerializableEntities
{
    public class SerializableDMS_DocumentTitle : ManagedByCompany
    {
        public string Name_rus { get; set; }

        public string Name_en { get; set; }

        public string Number { get; set; }

        public string FormNumber { get; set; }

        public int? Notification { get; set; }

        public int? IdPartition { get; set; }

        public int IdPartitionOuter { get; set; }
    }
}
