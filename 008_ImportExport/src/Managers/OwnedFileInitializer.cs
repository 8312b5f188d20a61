/*
 * Central registry for converters of attached files and their import-step labels. The export and
 * import factories each build seven converters bound to the given package and manager. The two
 * static dictionaries map add and edit import steps to a file type and a text from ResourcesPMS.
 * The texts are read when the dictionaries are built, so a later change in resource language is
 * not reflected until RefreshTextLabels rebuilds them.
 */
using System.Collections.Generic;
using ImportExport.Managers.Converters.OwnedFile;
using ImportExport.Managers.Import;
using ImportExport.Managers.OwnedFile;
using ImportExport.Properties;
using DBServices.EI.Export;
using ImportExport.SerializableEntities;
using DBServices.EI.Import;
using ImportManager = DBServices.EI.Import.ImportManager;
using ImportExport.Managers.Initialization;

namespace ImportExport.Managers
{
    public class OwnedFileInitializer
    {
        /// <summary>
        /// Replaces both dictionaries with new ones so that the labels are read from the resources
        /// again. Existing references to the old dictionaries keep the old texts.
        /// </summary>
        public static void RefreshTextLabels()
        {
            AddedStepToFileType = GetAddedStepToFileTypeList();
            ModifiedStepToFileType =  GetModifiedStepToFileTypeList();
        }

        /// <summary>
        /// A new set of converters is built on every call, so the list can be owned by one export
        /// run. The list order fixes the order in which callers that iterate it meet the file
        /// types.
        /// </summary>
        public static List<IToFileConverter> GetToFileConverters(ExportManager dbExportManager, SerializablePackage package)
        {
            return new List<IToFileConverter>()
            {
                new Requisition_FileToSerializeConverter(dbExportManager, package),
                new SpareOrderItem_FileToSerializeConverter(dbExportManager, package),
                new JobOrderItem_FileToSerializeConverter(dbExportManager, package),
                new DMSDocument_FileToSerializeConverter(dbExportManager, package),
                new DMS_DocumentTitle_FileToSerializeConverter(dbExportManager, package),
                new CompanySettingLogo_FileToSerializeConverter(dbExportManager, package),
                new DMS_SmsDocument_FileToSerializeConverter(dbExportManager, package),
            };
        }

        /// <summary>
        /// The import counterpart covers the same seven file kinds, in the same order as the export
        /// list, each bound to the given package, import manager and arguments.
        /// </summary>
        public static List<IFromFileConverter> GetFromFileConverters(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
        {
            return new List<IFromFileConverter>()
            {
                new Requisition_FileFromSerializeConverter(package, dbImportManager, args),
                new SpareOrderItem_FileFromSerializeConverter(package, dbImportManager, args),
                new JobOrderItem_FileFromSerializeConverter(package, dbImportManager, args),
                new DMSDocument_FileFromSerializeConverter(package, dbImportManager, args),
                new DMS_DocumentTitle_FileFromSerializeConverter(package, dbImportManager, args),
                new CompanySettingLogo_FileFromSerializeConverter(package, dbImportManager, args),
                new DMS_SmsDocument_FileFromSerializeConverter(package, dbImportManager, args),
            };
        }

        /// <summary>
        /// Each add step maps to its file type and the message text shown for it. A step that is
        /// missing here has no file type or label in AddedStepToFileType.
        /// </summary>
        private static  Dictionary<ImportStepEnum, FileStepInfo> GetAddedStepToFileTypeList()
        {
            return new Dictionary<ImportStepEnum, FileStepInfo>()
            {
                { ImportStepEnum.Requisition_File_Add, new FileStepInfo(FileTypeVariants.RequestionFile, ResourcesPMS.txtRequisitionFileInfoAdded)},
                { ImportStepEnum.JobOrderItem_File_Add, new FileStepInfo(FileTypeVariants.JobOrderItemFile, ResourcesPMS.txtJobOrderItem_FileAdded)},
                { ImportStepEnum.SpareOrderItem_File_Add, new FileStepInfo(FileTypeVariants.SpareOrderItemFile, ResourcesPMS.txtSpareOrderItem_FileAdded)},
                { ImportStepEnum.DMS_FileInfo_Add, new FileStepInfo(FileTypeVariants.DMS_DocumentFile, ResourcesPMS.txtDocFilesAdded)},
                { ImportStepEnum.DMS_DocumentTitle_File_Add, new FileStepInfo(FileTypeVariants.DMS_DocumentTitleFile, ResourcesPMS.txtDMSDocumentTitle_FileAdded)},
                { ImportStepEnum.CompanySettingLogo_File_Add, new FileStepInfo(FileTypeVariants.CompanySettingLogoFile, ResourcesPMS.txtCompanyFilesAdded)},
                { ImportStepEnum.DMS_SmsDocument_File_Add, new FileStepInfo(FileTypeVariants.DMS_SmsDocumentFile, ResourcesPMS.txtSmsFilesAdded)},
            };
        }

        /// <summary>
        /// This mirrors the add map with the edit steps. Both maps use the same seven file types.
        /// </summary>
        private static  Dictionary<ImportStepEnum, FileStepInfo> GetModifiedStepToFileTypeList()
        {
            return new Dictionary<ImportStepEnum, FileStepInfo>()
            {
                { ImportStepEnum.Requisition_File_Edit, new FileStepInfo(FileTypeVariants.RequestionFile, ResourcesPMS.txtRequisitionFileInfoEdited)},
                { ImportStepEnum.JobOrderItem_File_Edit, new FileStepInfo(FileTypeVariants.JobOrderItemFile, ResourcesPMS.txtJobOrderItem_FileEdited)},
                { ImportStepEnum.SpareOrderItem_File_Edit, new FileStepInfo(FileTypeVariants.SpareOrderItemFile, ResourcesPMS.txtSpareOrderItem_FileEdited)},
                { ImportStepEnum.DMS_FileInfo_Edit, new FileStepInfo(FileTypeVariants.DMS_DocumentFile, ResourcesPMS.txtDocFilesEdited)},
                { ImportStepEnum.DMS_DocumentTitle_File_Edit, new FileStepInfo(FileTypeVariants.DMS_DocumentTitleFile, ResourcesPMS.txtDMSDocumentTitle_FileEdited)},
                { ImportStepEnum.CompanySettingLogo_File_Edit, new FileStepInfo(FileTypeVariants.CompanySettingLogoFile, ResourcesPMS.txtCompanyFilesEdited)},
                { ImportStepEnum.DMS_SmsDocument_File_Edit, new FileStepInfo(FileTypeVariants.DMS_SmsDocumentFile, ResourcesPMS.txtSmsFilesEdited)},
            };
        }

        /// <summary>
        /// Built by the static initializer on first use of the class. These are public fields, so
        /// callers can see them replaced by RefreshTextLabels.
        /// </summary>
        public static Dictionary<ImportStepEnum, FileStepInfo> AddedStepToFileType = GetAddedStepToFileTypeList();
        public static Dictionary<ImportStepEnum, FileStepInfo> ModifiedStepToFileType = GetModifiedStepToFileTypeList();
    }
}
