/*
 * Custom log that writes its entries into the LogIE subfolder.
 */
using BaseLib.CustomLog;
namespace ImportExport.Managers
{
    class LogIE : CustomLog
    {
        public override string GetSubFolderName()
        {
            return "LogIE";
        }
    }
}
