/*
 * Serializable requisition department carrying its name and an active flag.
 */
namespace ImportExport.SerializableEntities
{
    public class SerializablePMS_RequisitionDepartment : ManagedByCompany
    {
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }
}
