namespace BaseLib.Project_features
{
    /// <summary>
    /// The languages the interface can use.
    /// </summary>
    public enum LanguageTypes
    {
        /// <summary>
        /// Русский
        /// </summary>
        RU,
        /// <summary>
        /// Английский
        /// </summary>
        EN
    }
}
