/*
 * Declares the export-side converter contracts. An IToConverter fills a SerializablePackage from
 * the database through Load, counts the added and edited records, and builds those lists.
 * ExportToCompany, ExportToShip and Projects decide where the converter applies. IToFileConverter
 * adds which file table and category are read, plus the raw bytes for a record id.
 */
using System.Collections.Generic;
using DBServices.Files;
using DBServices.EI.Export;
using ImportExport.SerializableEntities;
using static BaseLib.CommonProgrammInfo;

namespace ImportExport.Managers.Converters
{
    public interface IToConverter
    {
        bool Load(bool isRealExport, ExportManager exportManager, SerializablePackage package, string shipName);
        bool ExportToCompany { get; }
        bool ExportToShip { get; }

        List<BaseLib.CommonProgrammInfo.ProjectName> Projects { get; }//проекты для срабатывания данного конвертера

        int GetCount_Add(SerializablePackage package);
        int GetCount_Edit(SerializablePackage package);

        void CreateEditedList(SerializablePackage package);
        void CreateAddedList(SerializablePackage package);
    }

    public interface IToFileConverter : IToConverter
    {
        FileTypeVariants OwnerType { get; }
        /// <summary>
        /// Экспортировать содержимое файла 
        /// </summary>
        bool ExportContent(bool isRealExport);

        FileConverterSpecificity.FileTable Table { get; }
        byte[] GetFileData(int id, ExportManager dbExortManager, SerializablePackage package);
    }
}
