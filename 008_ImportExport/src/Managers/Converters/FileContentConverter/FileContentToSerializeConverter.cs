/*
 * Adds file metadata entries to an export package for one file-info entity type. Load(true) pulls
 * entities in batches from a file-data exporter and appends one SerializableFileContent per entity
 * to Package.FileContentList. Load(false) only asks whether there is anything to export. The
 * exporter's direction depends on the running module: a ship exports toward the company, anything
 * else toward a ship. File bytes are not put in the entry itself; GetFileData fetches them by id
 * on request.
 */
using System;
using System.Collections.Generic;
using ImportExport.SerializableEntities;
using BaseLib;

namespace ImportExport.Managers.Converters.FileContentConverter
{
    /// <summary>
    /// сериализация файлов
    /// </summary>
    public class FileContentToSerializeConverter <DbE> : IFileContentToConverter
        where DbE : DBServices.IChangingEntity, DBServices.Files.IChangingEntityFileInfo
    {
        protected DBServices.EI.Export.ExportManager DBExportManager;
        protected SerializablePackage Package;

        public FileContentToSerializeConverter(DBServices.EI.Export.ExportManager exportManager, SerializablePackage package)
        {
            DBExportManager = exportManager;
            Package = package;
        }

        /// <summary>
        /// загружает данные для экспорта.
        /// </summary>
        /// <param name="IsRealExport">Если false - проверяется только наличие данных для экспорта</param>
        /// <returns>Возвращает Export.IsDataForExportExisted, если обрабатывали запрос IsRealExport = false</returns>
        public bool Load(bool IsRealExport)
        {
            // A real export always returns false; only the check-only call returns a meaningful
            // result.
            if (IsRealExport)
            {
                Convert();
                return false;
            }
            else
                return HasDataForExport();
        }

        public byte[] GetFileData(int id)
        {
            // A fresh exporter is requested on each call, so this method doesn't rely on Load
            // having run first.
            var exporter = GetExporter();
            return exporter.GetFileData(id);
        }

        private void Convert()
        {
            var exporter = GetExporter();

            List<DbE> entitiesForExport;
            //загружаем все сущности, по одной
            while ((entitiesForExport = exporter.LoadNext()) != null)
            {
                //преобразование объекта
                ConvertAndProcessEntity(entitiesForExport);
            }
        }

        protected virtual DBServices.EI.Export.Exporters.FileData.IFileDataExporter<DbE> GetExporter()
        {
            var exporter = AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship ? 
                DBExportManager.GetFileDataExporterToCompany<DbE>() :
                DBExportManager.GetFileDataExporterToShip<DbE>();

            return exporter;

        }

        private bool HasDataForExport()
        {
            var exporter = GetExporter();

            return exporter.IsDataForExportExisted();
        }

        private void ConvertAndProcessEntity(List<DbE> entitiesForExport)
        {
            foreach (DbE entity in entitiesForExport)
            {
                Package.FileContentList.Add(Convert(entity));
            }
        }

        private SerializableFileContent Convert(DbE entity)
        {
            //Для определения типа файла для экспорта
            FileTypeVariants fileTypeVariant = GetTypeVariant();

            // Each entry carries the file type both as the enum's integer and as its name, for
            // example JobHistoryFile.
            return new SerializableFileContent
            {
                FileExtension = entity.FileExtension,
                FileId = ((DBServices.IChangingEntity)entity).Id,
                FileTypeId = (int)fileTypeVariant,
                FileType = fileTypeVariant.ToString()
            };
        }

        /// <summary>
        /// Only two entity types are mapped here; any other DbE throws unless a subclass overrides
        /// this method.
        /// </summary>
        protected virtual FileTypeVariants GetTypeVariant()
        {
            if (typeof(DbE) == typeof(DBServices.PMS_FileInfoManagedByShip))
                return FileTypeVariants.JobHistoryFile;

            if (typeof(DbE) == typeof(DBServices.PMS.PMS_FileInfo_Ship))
                return FileTypeVariants.LibFile;

            throw new NotImplementedException("Unknown file type!");
        }
    }
}
