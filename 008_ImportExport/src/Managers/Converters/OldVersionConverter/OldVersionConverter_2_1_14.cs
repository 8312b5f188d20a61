using System;
using System.Collections.Generic;
using System.Linq;
using DBServices;
using DBServices.EI.Import;
using DBServices.UsualEntity;
using ImportExport.Managers.Converters.OwnedFile;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters.OldVersionConverter
{
    /// <summary>
    /// Packages of versions up to 2.1.14 keep files of requisitions, documents and company settings
    /// in their own lists (RequisitionFileInfos, DMS_FileInfos, CompanyFileInfos), name command
    /// and file types only by text, and delete the company logo as an entity of its own. Since
    /// then every such file is an owner file of the package (OwnerFiles) with its owner type. The
    /// methods here turn those parts of an old package into the current form; a current package
    /// has nothing in the old lists and passes through unchanged.
    /// </summary>
    public static class OldVersionConverter_2_1_14
    {
        #region Commands

        /// <summary>
        /// A command that came with its type only as text gets the type's number; a command with
        /// neither is for an object, the first entity type.
        /// </summary>
        public static void FillEntityTypeVariantsForCommands(SerializablePackage package)
        {
            if (package.Commands == null)
                return;
            foreach (var command in package.Commands.Where(i => !i.EntityTypeId.HasValue))
            {
                EntityTypeVariant type;
                command.EntityTypeId = !string.IsNullOrEmpty(command.EntityType) && Enum.TryParse(command.EntityType, true, out type)
                    ? (int)type
                    : (int)EntityTypeVariant.Object;
            }
        }

        /// <summary>
        /// Deleting the company logo of an old version deletes its file record, whose ids the
        /// command carries: the commands are imported as deletions of logo files, all in one go.
        /// </summary>
        public static void ImportRemoveCommands(ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic, FormCommand formCommand, List<SerializableCommand> list,
            SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
        {
            foreach (var command in list)
                command.EntityTypeId = (int)EntityTypeVariant.CompanySettingLogoFileInfo;
            new CompanySettingLogo_FileFromSerializeConverter(package, dbImportManager, args)
                .ImportRemoveCommands(0, list.Count, eiPackage, stepStatistic, formCommand, list);
        }

        #endregion

        #region Requisition files

        public static SerializableOwnerFile CopyForRequestion(SerializableFileInfo fileInfo)
        {
            return Copy(fileInfo, FileTypeVariants.RequestionFile, fileInfo.IdRequisition, fileInfo.IdRequisitionOuter);
        }

        public static SerializableOwnerFile CopyForSpareOrderItem(SerializableFileInfo fileInfo)
        {
            return Copy(fileInfo, FileTypeVariants.SpareOrderItemFile, fileInfo.IdSpareOrderItem, fileInfo.IdSpareOrderItemOuter);
        }

        public static SerializableOwnerFile CopyForJobOrderItem(SerializableFileInfo fileInfo)
        {
            return Copy(fileInfo, FileTypeVariants.JobOrderItemFile, fileInfo.IdJobOrderItem, fileInfo.IdJobOrderItemOuter);
        }

        /// <summary>
        /// The step of old added requisition files imports RequisitionFileInfosToAdd, the step of
        /// old modified ones RequisitionFileInfosToModify. Each file goes, as the one record of
        /// the converter of its owner (requisition, spare order item or job order item), through
        /// that converter; a file with no owner is left out. An interrupted step goes on after the
        /// files it has already counted.
        /// </summary>
        public static void ConvertRequestionFiles(ImportManager dbImportManager, SerializablePackage package, ExportImportPackage eiPackage, ImportArgs args, ExportImportStepStatistic stepStatistic)
        {
            bool added = stepStatistic.Step == (int)Initialization.ImportStepEnum.RequisitionFileInfo_Add_OLD;
            var list = added ? package.RequisitionFileInfosToAdd : package.RequisitionFileInfosToModify;
            if (list == null)
                return;

            int start = stepStatistic.NumberProcessed ?? 0;
            for (int i = start; i < list.Count; i++)
            {
                var fileInfo = list[i];
                if (fileInfo.IdRequisitionOuter.HasValue)
                {
                    var converter = new Requisition_FileFromSerializeConverter(package, dbImportManager, args, i);
                    if (added) converter.ConvertAdded(eiPackage, stepStatistic); else converter.ConvertModifed(eiPackage, stepStatistic);
                }
                else if (fileInfo.IdSpareOrderItemOuter.HasValue)
                {
                    var converter = new SpareOrderItem_FileFromSerializeConverter(package, dbImportManager, args, i);
                    if (added) converter.ConvertAdded(eiPackage, stepStatistic); else converter.ConvertModifed(eiPackage, stepStatistic);
                }
                else if (fileInfo.IdJobOrderItemOuter.HasValue)
                {
                    var converter = new JobOrderItem_FileFromSerializeConverter(package, dbImportManager, args, i);
                    if (added) converter.ConvertAdded(eiPackage, stepStatistic); else converter.ConvertModifed(eiPackage, stepStatistic);
                }
                else
                    stepStatistic.NumberProcessed = i + 1;
            }
        }

        #endregion

        #region Document and company files

        public static void ReplaceDMSDocumentFiles_Added(SerializablePackage package)
        {
            package.OwnerFilesToAdd = MoveDMSDocumentFiles(package.DMS_FileInfosToAdd, package.OwnerFilesToAdd);
        }

        public static void ReplaceDMSDocumentFiles_Modified(SerializablePackage package)
        {
            package.OwnerFilesToModify = MoveDMSDocumentFiles(package.DMS_FileInfosToModify, package.OwnerFilesToModify);
        }

        /// <summary>
        /// Company files of an old version belong to the company setting that names them
        /// (IdFileInfoOuter); a file that no setting of the package names keeps no owner, and
        /// import refuses it.
        /// </summary>
        public static void ReplaceCompanySettingsFiles_Added(SerializablePackage package)
        {
            package.OwnerFilesToAdd = MoveCompanySettingsFiles(package, package.CompanyFileInfosToAdd, package.OwnerFilesToAdd);
        }

        public static void ReplaceCompanySettingsFiles_Modified(SerializablePackage package)
        {
            package.OwnerFilesToModify = MoveCompanySettingsFiles(package, package.CompanyFileInfosToModify, package.OwnerFilesToModify);
        }

        private static List<SerializableOwnerFile> MoveDMSDocumentFiles(List<SerializableDMS_FileInfo> oldList, List<SerializableOwnerFile> ownerFiles)
        {
            if (oldList == null || oldList.Count == 0)
                return ownerFiles;
            ownerFiles = ownerFiles ?? new List<SerializableOwnerFile>();
            foreach (var file in oldList)
            {
                ownerFiles.Add(new SerializableOwnerFile
                {
                    Id = file.Id,
                    IdOuter = file.IdOuter,
                    ChangeInfo = file.ChangeInfo,
                    IdOwner = file.IdDocument,
                    IdOwnerOuter = file.IdDocumentOuter,
                    OwnerType = (int)FileTypeVariants.DMS_DocumentFile,
                    FileName = file.FileName,
                    Description = file.Description,
                    FileSize = file.FileSize,
                    FileExtension = file.FileExtension,
                    FileDataChangeInfo = file.FileDataChangeInfo
                });
            }
            oldList.Clear();
            return ownerFiles;
        }

        private static List<SerializableOwnerFile> MoveCompanySettingsFiles(SerializablePackage package, List<SerializableFileInfo> oldList, List<SerializableOwnerFile> ownerFiles)
        {
            if (oldList == null || oldList.Count == 0)
                return ownerFiles;
            ownerFiles = ownerFiles ?? new List<SerializableOwnerFile>();
            var settings = (package.CompanySettingsToAdd ?? new List<SerializableCompanySetting>())
                .Concat(package.CompanySettingsToModify ?? new List<SerializableCompanySetting>()).ToList();
            foreach (var file in oldList)
            {
                var setting = settings.FirstOrDefault(i => i.IdFileInfoOuter == file.IdOuter);
                ownerFiles.Add(Copy(file, FileTypeVariants.CompanySettingLogoFile,
                    setting == null ? null : setting.Id, setting == null ? (int?)null : setting.IdOuter));
            }
            oldList.Clear();
            return ownerFiles;
        }

        private static SerializableOwnerFile Copy(SerializableFileInfo fileInfo, FileTypeVariants ownerType, int? idOwner, int? idOwnerOuter)
        {
            return new SerializableOwnerFile
            {
                Id = fileInfo.Id,
                IdOuter = fileInfo.IdOuter,
                ChangeInfo = fileInfo.ChangeInfo,
                IdOwner = idOwner,
                IdOwnerOuter = idOwnerOuter ?? 0,
                OwnerType = (int)ownerType,
                FileName = fileInfo.FileName,
                Description = fileInfo.Description,
                FileSize = fileInfo.FileSize,
                FileExtension = fileInfo.FileExtension,
                FileDataChangeInfo = fileInfo.FileDataChangeInfo
            };
        }

        #endregion

        #region File contents

        /// <summary>
        /// A file content of an old version is named by its type's text only; it gets the type's
        /// number, by which the file's converter is found.
        /// </summary>
        public static void FillFileTypeVariants(SerializablePackage package)
        {
            if (package.FileContentList == null)
                return;
            foreach (var file in package.FileContentList.Where(i => i.FileTypeId == 0))
            {
                FileTypeVariants type;
                if (!string.IsNullOrEmpty(file.FileType) && Enum.TryParse(file.FileType, true, out type))
                    file.FileTypeId = (int)type;
            }
        }

        #endregion
    }
}
