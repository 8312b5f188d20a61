/*
 * File record carrying its name, description, extension, optional size and IDLib, three extra
 * change-info entries, and lists linking it to objects, jobs and spares. HasFileData is a separate
 * flag, and none of the lists is created here, so each stays null until assigned.
 */
using System.Collections.Generic;
using System.Windows.Documents;
using System.Transactions;
using BaseLib;

namespace ImportExport.SerializableEntities
{
    public class SerializableFile : DualChanged, ISerializableFileInfo
    {
        public string FileName { get; set; }
        public string Description { get; set; }
        public int? FileSize { get; set; }
        public int? IDLib { get; set; }
        public string FileExtension { get; set; }
        public SerializableChangeInfo FileDataChangeInfo { get; set; }
        public SerializableChangeInfo FileLibChangeInfo { get; set; }
        public SerializableChangeInfo FileInfoShip_FileDataChangeInfo { get; set; }
        public List<SerializableObjectFile> ObjectFiles { get; set; }
        public List<SerializableJobFile> JobFiles { get; set; }
        public List<SerializableSpareFile> SpareFiles { get; set; }
        public bool HasFileData { get; set; }
    }
}
