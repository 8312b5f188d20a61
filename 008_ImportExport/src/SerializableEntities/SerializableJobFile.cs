using System.Xml.Serialization;
using DBServices.FilesInfo;
using DBServices.FilesInfo.Jobs;

namespace ImportExport.SerializableEntities
{
    /// <summary>
    /// Job file record sent in packets. All fields come from the base class.
    /// </summary>
    public class SerializableJobFile : ManagedByTwoWithParentFile
    {
    }
}
