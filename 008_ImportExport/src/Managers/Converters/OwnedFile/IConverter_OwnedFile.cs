/*
 * Declares two converter contracts, each keyed by a FileTypeVariants owner type.
 * IFromFileConverter stores file data from an archive path, converts added and modified records,
 * and imports removal commands, all against an ExportImportPackage and its step statistic.
 * IToFileConverter loads and exports content and returns file bytes by id.
 */
using System.Collections.Generic;
using DBServices.UsualEntity;

namespace ImportExport.Managers.Converters.OwnedFile
{
    public interface IFromFileConverter
    {
        FileTypeVariants OwnerType { get; }
        void SetFileDataAndSave(string archivePacketPath, string fileName, int idOuter, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic);
        void ConvertAdded(ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic);
        void ConvertModifed(ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic);
        /// <summary>
        /// Each SerializableCommand in list can be turned into a RemoveCommand through the
        /// FormCommand delegate passed in.
        /// </summary>
        void ImportRemoveCommands(int skipNumberInCurrentList, int number, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic, ImportExport.Managers.Import.FormCommand FormCommandMethod, List<ImportExport.SerializableEntities.SerializableCommand> list);
    }

    public interface IToFileConverter
    {
        FileTypeVariants OwnerType { get; }
        /// <summary>
        /// Some subprograms call:   void Export_Add( ...);                           void Export_ChangeFileContent(int id);
        /// </summary>
        bool ExportContent(bool isRealExport);

        bool Load(bool isRealExport);

        ToConverterSpecificity.FileModule Module { get; }
        bool ExportToCompany { get; }
        bool ExportToShip { get; }
        byte[] GetFileData(int id);
    }

}
