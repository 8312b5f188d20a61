namespace ImportExport.SerializableEntities
{
    /// <summary>
    /// Numbering starts at 1, so a zero value is not a defined unit.
    /// </summary>
    public enum UnitDateValue
    {
        /// <summary>  Дни  </summary>
        days = 1,
        /// <summary>  Месяца  </summary>
        months = 2,
        /// <summary>  Года  </summary>
        years = 3,
    }

}
