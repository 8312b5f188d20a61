/*
 * Serializable job file entry that adds nothing to ManagedByTwoWithParentFile.
 */
using System.Xml.Serialization;

namespace ImportExport.SerializableEntities
{
    public class SerializableJobFile : ManagedByTwoWithParentFile
    {
    }
}
