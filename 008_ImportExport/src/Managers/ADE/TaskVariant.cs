namespace ImportExport.Managers.ADE
{
    /// <summary>
    /// Values start at 0, so a default or unset TaskVariant reads as CheckDownloadingPackage.
    /// </summary>
    public enum TaskVariant
    {
        /// <summary>
        ///             ////////////////////////////////////////////////////////////////////
        ///             ///  Download package through internet / check download status. ///
        ///             ////////////////////////////////////////////////////////////////////
        /// </summary>
        CheckDownloadingPackage = 0,

        /// <summary>
        ///             /////////////////////////////////////////////////////
        ///             ///  Import package to COMPANY / check load state. ///
        ///             /////////////////////////////////////////////////////
        /// </summary>
        CheckPackageForImport = 1,

        /// <summary>
        ///             ///////////////////////////////////////////////////////////////////
        ///             ///  Export package FROM PMS to COMPANY / check Export Status. ///
        ///             ///////////////////////////////////////////////////////////////////
        /// </summary>
        CheckDataForExport = 2
    }
}
