using System.Xml.Serialization;
using DBServices.FilesInfo;
using DBServices.FilesInfo.Objects;

namespace ImportExport.SerializableEntities
{
    /// <summary>
    /// Object file record sent in packets. All fields come from the base class.
    /// </summary>
    public class SerializableObjectFile : ManagedByTwoWithParentFile
    {
    }
}
