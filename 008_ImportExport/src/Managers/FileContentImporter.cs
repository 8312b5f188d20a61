/*
 * Loads file contents from a package archive into file-info entities and saves them through the
 * import manager, advancing the step statistic once per file. The two-parameter class looks up the
 * changing entity and handles the data. The one-parameter FileContentImporer covers entities that
 * are both: it fetches the entity by outer id and passes it in as the file info.
 */
using System;
using System.IO;
using System.Linq;
using BaseLib;
using DBServices;
using DBServices.EI.Import;
using DBServices.EI.Import.Importers;
using DBServices.Files;
using DBServices.PMS;
using DBServices.UsualEntity;

namespace ImportExport.Managers
{
    class FileContentImporter<DbE_ChE, DbE_file>
        where DbE_ChE : IChangingEntity
        where DbE_file : IChangingEntityFileInfo
    {
        ImportManager _importManager;

        public FileContentImporter(ImportManager importManager)
        {
            _importManager = importManager;
        }

        public DbE_ChE GetFileShell(int idOuter)
        {
            DbE_ChE entityChangeble = _importManager.GetByIdOrIDOuter<DbE_ChE>(idOuter, null, true);
            return entityChangeble;
        }

        void RefreshStatistic(ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
        {
            // A null counter counts as 0, so the first file sets it to 1; the package percent is
            // recomputed after every increment.
            stepStatistic.NumberProcessed = (stepStatistic.NumberProcessed ?? 0) + 1;
            eiPackage.ExecutedPercent = PackageStatistic.GetExecutedProcent(eiPackage);
        }

        public void SetFileDataAndSave(string archivePacketPath, string fileName, DbE_file fileInfo,
            ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
        {
            if (fileInfo != null)
            {
                // The entry is looked up inside the package's files folder, as
                // "{folder}/{fileName}".
                string zipPath = string.Format("{0}/{1}", Module.PACKET_FILES_DIR_NAME, fileName);

                MemoryStream stream = ZipManager.GetFileFromArchive(archivePacketPath, zipPath, false);

                // A missing entry throws and stops the file import. The bytes are copied out with
                // ToArray before the stream is closed.
                if (stream != null)
                {
                    fileInfo.FileData = stream.ToArray();
                    stream.Close();
                    stream = null;
                }
                else
                {
                    throw new Exception("Can't get file from package for files importing (stream = null)!");
                }

            }

            // The statistic is advanced before the save, and also when fileInfo is null.
            RefreshStatistic(eiPackage, stepStatistic);

            FileContentImporter<DbE_file> importer = _importManager.GetFileContentImporter<DbE_file>();
            importer.SaveByImport(fileInfo);
            fileInfo = default(DbE_file);
        }
    }
    /// <summary>
    /// Загрузчик контента файлов для базового класса по изменяемому контенту (на основании информации из файла пакета)
    /// </summary>
    /// <typeparam name="DbE"></typeparam>
    class FileContentImporer<DbE> : FileContentImporter<DbE, DbE>
        where DbE : IChangingEntityFileInfo, IChangingEntity
    {
        public FileContentImporer(ImportManager importManager) : base(importManager)
        {
        }

        public void SetFileDataAndSave(string archivePacketPath, string fileName, int idOuter, ExportImportPackage eiPackage,
            ExportImportStepStatistic stepStatistic)
        {
            // This works because the entity type and the file-info type are the same here, so the
            // fetched entity can serve as the file info.
            SetFileDataAndSave(archivePacketPath, fileName, GetFileShell(idOuter), eiPackage, stepStatistic);
        }
    }
}
