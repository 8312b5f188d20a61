using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices;
using DBServices.EI.Import;
using DBServices.PMS;
using DBServices.UsualEntity;
using ImportExport.Managers.Converters;

namespace ImportExport.Managers.Import
{
    /// <summary>
    /// Imports the contents of the files that a package carries in its files folder, each named
    /// FileTypeId_FileId plus the extension (as FileDataExporter writes them): the content goes to
    /// the file record whose outer id is FileId, through the converter of its file type.
    /// </summary>
    public class FileDataImporter
    {
        private readonly string _ArchivePacketPath;
        private readonly DBServices.EI.Import.ImportManager _ImportManager;

        public FileDataImporter(string archivePacketPath, DBServices.EI.Import.ImportManager importManager)
        {
            _ArchivePacketPath = archivePacketPath;
            _ImportManager = importManager;
        }

        public static int GetCountFilesInPackage(string archivePacketPath)
        {
            return GetFileNames(archivePacketPath).Count;
        }

        /// <summary>
        /// Names in a fixed order, so an interrupted import goes on after the files it has counted.
        /// </summary>
        private static List<string> GetFileNames(string archivePacketPath)
        {
            return ZipManager.GetAllFilesFromDirectoryInArchive(archivePacketPath, Module.PACKET_FILES_DIR_NAME)
                .OrderBy(i => i, System.StringComparer.Ordinal).ToList();
        }

        /// <summary>
        /// "10_25.pdf" gives type 10 and file 25; a name in another form gives false.
        /// </summary>
        internal static bool ParseFileName(string fileName, out int fileTypeId, out int fileId)
        {
            fileTypeId = 0;
            fileId = 0;
            var name = System.IO.Path.GetFileNameWithoutExtension(fileName);
            var parts = name.Split('_');
            return parts.Length == 2 && int.TryParse(parts[0], out fileTypeId) && int.TryParse(parts[1], out fileId);
        }

        public void ImportContent(ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic, FileConverterManager fileHelper)
        {
            var fileNames = GetFileNames(_ArchivePacketPath);
            foreach (var fileName in fileNames.Skip(stepStatistic.NumberProcessed ?? 0))
            {
                int fileTypeId, fileId;
                if (!ParseFileName(fileName, out fileTypeId, out fileId))
                {
                    Skip(fileName, eiPackage, stepStatistic);
                    continue;
                }

                var type = (FileTypeVariants)fileTypeId;
                if (fileHelper.SetFileDataAndSave(_ArchivePacketPath, fileName, fileId, _ImportManager, eiPackage, stepStatistic, type))
                    continue;

                // Library and job history files have no owner converter.
                switch (type)
                {
                    case FileTypeVariants.LibFile:
                        new FileContentImporer<PMS_FileInfo_Ship>(_ImportManager).SetFileDataAndSave(_ArchivePacketPath, fileName, fileId, eiPackage, stepStatistic);
                        break;
                    case FileTypeVariants.JobHistoryFile:
                        new FileContentImporer<PMS_FileInfoManagedByShip>(_ImportManager).SetFileDataAndSave(_ArchivePacketPath, fileName, fileId, eiPackage, stepStatistic);
                        break;
                    default:
                        Skip(fileName, eiPackage, stepStatistic);
                        break;
                }
            }
        }

        /// <summary>
        /// A file no converter takes is counted as processed, so the step still completes.
        /// </summary>
        private static void Skip(string fileName, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
        {
            Logger.WriteLog(string.Format("File content is not imported, its type is unknown ({0})!", fileName));
            stepStatistic.NumberProcessed = (stepStatistic.NumberProcessed ?? 0) + 1;
            eiPackage.ExecutedPercent = PackageStatistic.GetExecutedProcent(eiPackage);
        }
    }
}
