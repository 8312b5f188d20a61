/*
 * Declares the import-side converter contracts. An IFromConverter turns a deserialized
 * SerializablePackage into database entities. It handles added and modified records and queued
 * removal commands, and each call reports into an ExportImportPackage and an
 * ExportImportStepStatistic. IFromFileConverter extends the contract for converters that also
 * store file content taken from an unpacked archive package.
 */
using DBServices.Files;
using DBServices.EI.Import;
using ImportExport.SerializableEntities;
using DBServices.UsualEntity;
using DBServices;

namespace ImportExport.Managers.Converters
{
    public interface IFromConverter
    {
        /// <summary>
        /// Процедура создания добавляемых объектов
        /// </summary>
        void ConvertAdded(SerializablePackage package, ImportManager dbImportManager, Import.ImportArgs args, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic);
        /// <summary>
        /// Корректировка объектов
        /// </summary>
        void ConvertModifed(SerializablePackage package, ImportManager dbImportManager, Import.ImportArgs args, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic);
        /// <summary>
        /// Удаление (команды в очереди)
        /// </summary>
        void ImportRemoveCommands(ImportManager dbImportManager, int skipNumberInCurrentList, int number, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic, Import.FormCommand FormCommandMethod, System.Collections.Generic.List<SerializableCommand> list);
        /// <summary>
        /// Тип данных конвертера
        /// </summary>
        EntityTypeVariant TypeOfEntity();
    }

    public interface IFromFileConverter : IFromConverter 
    {
        /// <summary>
        /// File category this converter handles; the owner-file converters in this document each
        /// return one fixed FileTypeVariants value here.
        /// </summary>
        FileTypeVariants OwnerType { get; }

        void SetFileDataAndSave(string archivePacketPath, string fileName, int idOuter, ImportManager dbImportManager, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic);
    }
}
