/*
 * Holds the package form of a file attached to an owner: the owner as a nullable local id, an
 * outer id and a type code, plus the file's descriptive fields and FileDataChangeInfo, a change
 * record for the file data kept apart from the record's own change info.
 */
using DBServices;
using DBServices.Files;
using DBServices.UsualEntity;
using ImportExport.Managers;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using Resources;
using System;

namespace ImportExport.SerializableEntities
{
    public class SerializableOwnerFile : DualChanged, ISerializableFileInfo
    {
        public System.Nullable<int> IdOwner { get; set; }
        public int IdOwnerOuter { get; set; }
        public int OwnerType { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public System.Nullable<int> FileSize { get; set; }
        public string FileExtension { get; set; }
        public SerializableChangeInfo FileDataChangeInfo { get; set; }
    }
}
