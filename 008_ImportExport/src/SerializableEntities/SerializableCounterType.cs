namespace ImportExport.SerializableEntities
{
    /// <summary>
    /// Exchange record of a counter type; SpecialUnit carries the SpecialUnitValue as a number.
    /// </summary>
    public class SerializableCounterType : ManagedByCompany
    {
        public string Name { get; set; }
        public string Unit { get; set; }
        public int? SpecialUnit { get; set; }
    }
}
