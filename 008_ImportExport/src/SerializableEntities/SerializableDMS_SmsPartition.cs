namespace ImportExport.SerializableEntities
{
    /// <summary>
    /// Exchange record of an SMS document section, with both language names and its number.
    /// </summary>
    public class SerializableDMS_SmsPartition : ManagedByCompany
    {
        public string Name_rus { get; set; }
        public string Name_en { get; set; }
        public string Number { get; set; }
    }
}
