 /*
  * Routes file-related export and import work to the converter entries returned by
  * FileInitializer. On export, Load and LoadContent filter the entries by module, recovery mode
  * and project, then call each export converter in turn. On import, ExecuteStep,
  * SetFileDataAndSave and GetFileData find one entry by step or file type and delegate to it. The
  * static list helpers let converters of several file types share the package's owner-file lists
  * by filtering on OwnerType.
  */
 using ImportExport.Managers.Import;
using ImportExport.Managers.Initialization;
using System.Collections.Generic;
using System.Linq;
using DBServices.UsualEntity;
using DBServices;
using DBServices.EI.Import;
using ImportExport.SerializableEntities;
using DBServices.EI.Export;
using BaseLib;
using Shared;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class FileConverterManager
    {
        List<FileConverterInfo> Converters;

        public FileConverterManager()
        {
            Converters = FileInitializer.GetConverters();
        }

        /// <summary>
        /// Returns a new list holding only entries of the given file type, ordered by IdOuter, so
        /// changes to it do not reach the package. A null OwnerFilesToAdd makes Where throw.
        /// </summary>
        public static List<SerializableOwnerFile> GetListAdded(SerializablePackage package, FileTypeVariants type)
        {
            return package.OwnerFilesToAdd.Where(i => i.OwnerType == (int)type).OrderBy(i => i.IdOuter).ToList();
        }

        /// <summary>
        /// Same filtering and ordering, applied to the modify list.
        /// </summary>
        public static List<SerializableOwnerFile> GetListModified(SerializablePackage package, FileTypeVariants type)
        {
            return package.OwnerFilesToModify.Where(i => i.OwnerType == (int)type).OrderBy(i => i.IdOuter).ToList();
        }

        public bool Load(ExportManager exportManager, SerializablePackage package, bool isRealExport, bool isRecovering)
        {
            // In the company module the ship comes from Args.IdShip, which must have a value
            // there.
            string shipName = AppManager.CommonInfo.Module_IsShip ? Shared.Module.CurrentShip.Name : new Ship(exportManager.Args.IdShip.Value).Name;

            List<FileConverterInfo> converters = FilterConverters(isRecovering);

            // Stops at the first converter that returns true. For converters built on
            // ChangedEntityToSerializeConverter1 a real export returns false, so all of them run;
            // a check returns at the first one with data.
            foreach (FileConverterInfo converter in converters)
            {
                if (converter.ToConverter.Load(isRealExport, exportManager, package, shipName))
                    return true;
            }
            return false;

        }

        public bool LoadContent(ExportManager exportManager, SerializablePackage package, bool isRealExport, bool isRecovering)
        {
            string shipName = AppManager.CommonInfo.Module_IsShip ? Shared.Module.CurrentShip.Name : new Ship(exportManager.Args.IdShip.Value).Name;

            List<FileConverterInfo> converters = FilterConverters(isRecovering);

            // Same early stop as Load, with ExportContent deciding for each converter.
            foreach (FileConverterInfo converter in converters)
            {
                if (converter.ToConverter.ExportContent(isRealExport))
                    return true;
            }
            return false;

        }

        /// <summary>
        /// In the company module, outside recovery, only entries that export to ships are kept; in
        /// recovery all entries are kept. The ship module keeps entries that export to the company.
        /// An entry then stays only if its Projects share at least one project with the
        /// application; for example, a converter listing only PMS is dropped when the application
        /// runs without PMS.
        /// </summary>
        private List<FileConverterInfo> FilterConverters(bool isRecovering)
        {
            List<FileConverterInfo> exportConverters; // конвертора экспортирующие на соответвующий режим 
            List<FileConverterInfo> projectRelatetConverters ;// выбор конвертеров в соответсвии с проектом 

            if (AppManager.CommonInfo.Module_IsCompany)
                exportConverters = isRecovering ? Converters : Converters.Where(i => i.ToConverter.ExportToShip).ToList();
            else
                exportConverters = Converters.Where(i => i.ToConverter.ExportToCompany).ToList();

            projectRelatetConverters = exportConverters.Where(i => i.ToConverter.Projects.Intersect( AppManager.CommonInfo.Projects ).Any()).ToList();

            return projectRelatetConverters;
        }

        public bool ExecuteStep(SerializablePackage package, ImportManager dbImportManager, ImportArgs args, ImportStepEnum step, 
            ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
        {
            // A step is looked up as an add step first and only then as an edit step; false means
            // no entry handles it.
            IFromFileConverter converter = GetFromConverter_Added(step);

            if (converter != null)
            {
                converter.ConvertAdded(package, dbImportManager, args, eiPackage, stepStatistic);
                return true;
            }
            else
            {
                converter = GetFromConverter_Edited(step);
                if (converter != null)
                {
                    converter.ConvertModifed(package, dbImportManager, args, eiPackage, stepStatistic);
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns false without doing anything when no entry has this file type.
        /// </summary>
        public bool SetFileDataAndSave(string archivePacketPath, string fileName, int idOuter,
            ImportManager dbImportManager,  ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic, FileTypeVariants type)
        {
            IFromFileConverter converter = GetFromConverter(type);

            if (converter != null)
            {
                converter.SetFileDataAndSave(archivePacketPath, fileName, idOuter, dbImportManager, eiPackage, stepStatistic);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// data is null whenever the result is false.
        /// </summary>
        public bool GetFileData(int fileId, FileTypeVariants type, out byte[] data, ExportManager dbExortManager, SerializablePackage package)
        {
            IToFileConverter converter = GetToConverter(type);

            if (converter != null)
            {
                data = converter.GetFileData(fileId,dbExortManager,package);
                return true;
            }
            else
            {
                data = null;
                return false;
            }
        }

        /// <summary>
        /// SingleOrDefault throws when two entries share a step, so each add step and each edit
        /// step may belong to at most one entry. The result is null when none matches.
        /// </summary>
        public  FileConverterInfo GetConverter_Added(ImportStepEnum step)
        {
            return Converters.Where(i => i.ImportStepEnum_Add == step).SingleOrDefault();
        }

        public  FileConverterInfo GetConverter_Edited(ImportStepEnum step)
        {
            return Converters.Where(i => i.ImportStepEnum_Edit == step).SingleOrDefault();
        }

        private IFromFileConverter GetFromConverter_Added(ImportStepEnum step)
        {
            FileConverterInfo converter = GetConverter_Added(step);
            return converter == null ? null : converter.FromConverter;
        }

        private IFromFileConverter GetFromConverter_Edited(ImportStepEnum step)
        {
            FileConverterInfo converter = GetConverter_Edited(step);
            return converter == null ? null : converter.FromConverter;
        }

        public IFromFileConverter GetFromConverter(EntityTypeVariant entityType)
        {
            // The same single-match rule applies to entity types.
            FileConverterInfo converter = Converters.Where(i => i.EntityType == entityType).SingleOrDefault();
            return converter == null ? null : converter.FromConverter;
        }

        public IFromFileConverter GetFromConverter(FileTypeVariants type)
        {
            // The same rule applies to file types; GetToConverter relies on it too.
            FileConverterInfo converter = Converters.Where(i => i.EntityFileType == type).SingleOrDefault();
            return converter == null ? null : converter.FromConverter;
        }

        public IToFileConverter GetToConverter(FileTypeVariants type)
        {
            FileConverterInfo converter = Converters.Where(i => i.EntityFileType == type).SingleOrDefault();
            return converter == null ? null : converter.ToConverter;
        }



     
    }
}
