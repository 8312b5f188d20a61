namespace ImportExport.SerializableEntities
{
    /// <summary>
    /// Exchange record of a spare manufacturer catalogue.
    /// </summary>
    public class SerializableSpareManufacturerCatalog : ManagedByCompany
    {
        public string Name { get; set; }
        public bool IsActive { get; set; }
    }
}
