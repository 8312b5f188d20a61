/*
 * Serializable record of a document file, with a nullable document id and an outer document id,
 * file details, change info for the file data, and a flag for whether that data is included.
 */
using System.Xml.Serialization;

namespace ImportExport.SerializableEntities
{
    public class SerializableDMS_FileInfo : ManagedByShip, ISerializableFileInfoDual
    {
        public int? IdDocument { get; set; }

        public int IdDocumentOuter { get; set; }

        public string FileName { get; set; }

        public string Description { get; set; }

        public int? FileSize { get; set; }

        public string FileExtension { get; set; }

        public SerializableChangeInfo FileDataChangeInfo { get; set; }

        public bool HasFileData { get; set; }

    }
}
