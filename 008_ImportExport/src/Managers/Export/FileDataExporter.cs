/*
 * Writes the binary content of every file listed in a package into a temporary folder during
 * export. ExportFiles walks the package's FileContentList, asks GetFileData for the bytes of each
 * entry, and writes any bytes it gets to disk. GetFileData first asks OwnedFileHelperTo for a
 * converter that matches the file type. If there is none, it falls back to the three older file
 * types. An entry whose bytes come back null is skipped and produces no file.
 */
using DBServices.EI.Export;
using DBServices.DMS;
using ImportExport.Managers.Export;
using ImportExport.Managers.Converters.OwnedFile;
using ImportExport.Managers.Converters.FileContentConverter;
using ImportExport.Managers.OwnedFile;
using ImportExport.SerializableEntities;
using BaseLib;

namespace ImportExport.Managers.Export
{
    public class FileDataExporter
    {
        /// <summary>
        /// согласно списку SerializableFileContent получает файлы и сохраняет их в папку tempDirForFiles
        /// </summary>
        public static void ExportFiles(ExportManager dbExortManager, SerializablePackage package, TEMP_MARINER tempDirForFiles)
        {
            // One helper is built for the whole loop and passed on to every GetFileData call.
            var fileHelper = new OwnedFileHelperTo(dbExortManager, package);
            foreach (var serializableFile in package.FileContentList)
            {
                byte[] fileData = GetFileData(dbExortManager, package, serializableFile, fileHelper);
                if (fileData != null)
                {
                    // The name is type id, underscore, file id, then the extension, for example a
                    // folder C:\tmp, type 3, id 42 and ".pdf" give C:\tmp\3_42.pdf. The extension
                    // is used as stored, so it must already carry its dot.
                    string fileName = string.Format(@"{0}\{1}_{2}{3}", tempDirForFiles.DirName, serializableFile.FileTypeId, serializableFile.FileId, serializableFile.FileExtension);
                    FileManager.CreateFile(fileName, fileData);
                }
            }
        }

        private static byte[] GetFileData(ExportManager dbExortManager, SerializablePackage package, SerializableFileContent serializableFile, OwnedFileHelperTo fileHelper)
        {
            // The numeric type id is cast to FileTypeVariants, and the helper returns null for
            // types it has no converter for.
            var fileContentHelper = fileHelper.GetToFileConverter((FileTypeVariants)serializableFile.FileTypeId);
            if (fileContentHelper != null)
                return fileContentHelper.GetFileData(serializableFile.FileId);

            #region old types converting
            // These cases are reached only when the helper returned no converter.
            switch ((FileTypeVariants)serializableFile.FileTypeId)
            {
                case FileTypeVariants.LibFile:
                    return new FileContentToSerializeConverter<DBServices.PMS.PMS_FileInfo_Ship>(dbExortManager, package)
                        .GetFileData(serializableFile.FileId);

                case FileTypeVariants.JobHistoryFile:
                    return new FileContentToSerializeConverter<DBServices.PMS_FileInfoManagedByShip>(dbExortManager, package)
                        .GetFileData(serializableFile.FileId);

                case FileTypeVariants.PMSFile_OLD:
                    return DBServices.PMS.FileInfo.PMS_FileInfoData.GetFileData(serializableFile.FileId);
            }
            #endregion

            // An unknown type with no converter ends here, and the caller writes no file for it.
            return null;
        }
      
    }
}
