/*
 * Same file metadata as ISerializableFileInfo, plus a nullable Id and a non-nullable IdOuter, so
 * each entry carries two identifiers.
 */
using System;
using DBServices.UsualEntity;

namespace ImportExport.SerializableEntities
{
    internal interface ISerializableFileInfoDual
    {
        Nullable<int> Id { get; set; }
        int IdOuter { get; set; }
        string FileName { get; set; }
        string Description { get; set; }
        Nullable<int> FileSize { get; set; }
        string FileExtension { get; set; }
        SerializableChangeInfo FileDataChangeInfo { get; set; }
        SerializableChangeInfo ChangeInfo { get; set; }
    }
}
