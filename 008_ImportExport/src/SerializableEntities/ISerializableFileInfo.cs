/*
 * File metadata for serialized entities, with separate change info for the file data and for the
 * entry itself.
 */
using System;
using DBServices.UsualEntity;

namespace ImportExport.SerializableEntities
{
    internal interface ISerializableFileInfo
    {
        string FileName { get; set; }
        string Description { get; set; }
        Nullable<int> FileSize { get; set; }
        string FileExtension { get; set; }
        SerializableChangeInfo FileDataChangeInfo { get; set; }
        SerializableChangeInfo ChangeInfo { get; set; }
    }
}
