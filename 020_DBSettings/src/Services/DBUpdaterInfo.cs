using DBServices;

namespace DBSettings.Services
{
    /// <summary>
    /// What the last analysis found out about the database.
    /// </summary>
    public class DBUpdaterInfo
    {
        /// <summary>
        /// Null when the database could not be read.
        /// </summary>
        public IDBUpdatedState DBUpdatedState { get; internal set; }
    }
}
