using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DBServices.EDM;

namespace DBServices.PMS
{
    /// <summary>
    /// Ссылки владельцев на файлы: создание ссылки нужного владельцу вида, список ссылок
    /// владельца, копирование ссылок образца.
    /// </summary>
    public static class PMS_RefFileManager
    {
        /// <summary>A new link of the owner's kind (not stored), given change info</summary>
        static PMS_IRefFile NewRefFile(IChangingEntity owner)
        {
            if (owner is PMS_Object) return new PMS_Object_File { Owner = (PMS_Object)owner };
            if (owner is PMS_Job) return new PMS_Job_File { Owner = (PMS_Job)owner };
            if (owner is PMS_Spare_Ship) return new PMS_Spare_File { Owner = (PMS_Spare_Ship)owner };
            if (owner is PMS_TObject) return new PMS_TObject_File { Owner = (PMS_TObject)owner };
            if (owner is PMS_TJob) return new PMS_TJob_File { Owner = (PMS_TJob)owner };
            if (owner is PMS_SpareLib) return new PMS_SpareLib_File { Owner = (PMS_SpareLib)owner };
            throw new System.ArgumentException("The owner has no file links: " + owner.GetType().Name, "owner");
        }

        /// <summary>
        /// A new link of the owner to the library file (a new library file when null); links of
        /// catalogue entities get the ship's file of the library file.
        /// </summary>
        public static PMS_IRefFile CreateFileForOwner(IChangingEntity owner, PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod, PMS_FileLibInfo fileLib)
        {
            List<PMS_FileInfo_Ship> goingToAdd = null;
            PMS_IRefFile refFile = NewRefFile(owner);
            if (fileLib == null)
            {
                fileLib = new PMS_FileLibInfo();
                setChangeInfoMethod(fileLib);
            }
            refFile.File = fileLib;
            setChangeInfoMethod((PMS_IChangingEntityExpansion)refFile);
            if (fileLib.Id != 0) refFile.ComplateFileInfoBeforAdding(setChangeInfoMethod, ref goingToAdd);
            return refFile;
        }

        /// <summary>
        /// A new link of the owner to the library file with this id, sharing the list of ship's
        /// files going to be added.
        /// </summary>
        public static PMS_IRefFile CreateFileForOwner(IChangingEntity owner, PMS_ChangingEntity.SetChangeInfoForEntity setChangeInfoMethod, ref List<PMS_FileInfo_Ship> goingToAdd, int idFileLib)
        {
            PMS_IRefFile refFile = NewRefFile(owner);
            setChangeInfoMethod((PMS_IChangingEntityExpansion)refFile);
            PMS_Entity_File entityFile = refFile as PMS_Entity_File;
            if (entityFile != null)
            {
                entityFile.FileInfo_Ship = new PMS_FileInfo_Ship { IdShip = entityFile.IdShip, IdFileInfo = idFileLib };
                entityFile.ComplateFileInfoBeforAdding(setChangeInfoMethod, ref goingToAdd);
            }
            else
                ((PMS_TEntity_File)refFile).IdFileLib = idFileLib;
            return refFile;
        }

        /// <summary>Ссылки владельца на файлы; onlyWithConfirmStates - без ожидающих принятия</summary>
        public static ObservableCollection<PMS_IRefFile> GetAllForOwner(IChangingEntity owner, bool onlyWithConfirmStates)
        {
            IEnumerable<PMS_IRefFile> files;
            if (owner is PMS_Object) files = PMS_Object_File.GetAllForObject((PMS_Object)owner, true, false);
            else if (owner is PMS_Job) files = PMS_Job_File.GetAllForJob((PMS_Job)owner, true, false);
            else if (owner is PMS_Spare_Ship) files = PMS_Spare_File.GetAllForSpare((PMS_Spare_Ship)owner, true, false);
            else if (owner is PMS_TObject) files = PMS_TObject_File.GetAllForTObject((PMS_TObject)owner, true);
            else if (owner is PMS_TJob) files = PMS_TJob_File.GetAllForTJob((PMS_TJob)owner, true);
            else files = PMS_SpareLib_File.GetAllForSpareLib((PMS_SpareLib)owner, null).Cast<PMS_IRefFile>();
            if (onlyWithConfirmStates) files = files.Where(item => item.CanBeUse);
            return new ObservableCollection<PMS_IRefFile>(files.OrderBy(item => item.File != null ? item.File.FileName : null));
        }

        /// <summary>The link read again from the database</summary>
        public static PMS_IRefFile ReloadFileFrom(PMS_IRefFile file)
        {
            if (file is PMS_Object_File) return new PMS_Object_File(file.Id);
            if (file is PMS_Job_File) return new PMS_Job_File(file.Id);
            if (file is PMS_Spare_File) return new PMS_Spare_File(file.Id);
            if (file is PMS_TObject_File) return new PMS_TObject_File(file.Id);
            if (file is PMS_TJob_File) return new PMS_TJob_File(file.Id);
            return new PMS_SpareLib_File(file.Id);
        }

        /// <summary>Есть ли у владельца ссылка на этот файл библиотеки</summary>
        public static bool IsAlreadyOwnerHasFile(IChangingEntity owner, PMS_FileLibInfo fileLib)
        {
            return GetAllForOwner(owner, false).Any(item => item.IdFileLib == fileLib.Id);
        }

        /// <summary>Adds the copied template link to the new template owner</summary>
        public static void PasteCopyTo(PMS_IRefFile file, ITEntity tOwner)
        {
            PMS_TEntity_File tFile = (PMS_TEntity_File)file;
            tFile.IdFileOwner = tOwner.Id;
            tFile.Add();
        }

        /// <summary>Ссылаются ли ссылки каталога на файл судна</summary>
        internal static bool IsShipFileInfoUsed(int idShipFileInfo)
        {
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                return context.pms_Object_Files.Any(item => item.IdShipFileInfo == idShipFileInfo)
                    || context.pms_Job_Files.Any(item => item.IdShipFileInfo == idShipFileInfo)
                    || context.pms_Spare_Files.Any(item => item.IdShipFileInfo == idShipFileInfo);
            }
        }
    }
}
