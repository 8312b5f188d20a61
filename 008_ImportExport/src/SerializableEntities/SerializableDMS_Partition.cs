/*
 * Serializable DMS partition with the names Name_rus and Name_en and a Number stored as a string.
 */
namespace ImportExport.SerializableEntities
{
    public class SerializableDMS_Partition:ManagedByCompany
    {
        public string Name_rus { get; set; }
        public string Name_en { get; set; }
        public string Number { get; set; }
    }
}
