/*
 * Builds the fixed table of owned-file converters used by import and export. Each
 * FileConverterInfo entry bundles four things: an add step and an edit step of ImportStepEnum, the
 * two resource messages reported for those steps, a converter that turns the file record into its
 * serialized form, and a converter that rebuilds the record from that form.
 */
using ImportExport.Managers.Converters;
using ImportExport.Managers.Converters.OwnedFile;
using ImportExport.Managers.Initialization;
using System.Collections.Generic;
using ImportExport.Properties;

namespace ImportExport.Managers
{
    public class FileInitializer
    {
        /// <summary>
        /// Returns a new list on every call, so a caller may add, remove or reorder entries without
        /// affecting later callers. There are nine entries. Each entry's add and edit steps also
        /// appear in ImportStepSequence.GetOrderedSteps, for example HSEQ_Inspection_File_Add,
        /// which is listed there after HSEQ_Inspection_Edit and HSEQ_Observation_Edit.
        /// </summary>
        public static List<FileConverterInfo> GetConverters()
        {
            var list = new List<FileConverterInfo>
            {
                new FileConverterInfo(ImportStepEnum.Requisition_File_Add, ImportStepEnum.Requisition_File_Edit,
                    ResourcesPMS.txtRequisitionFileInfoAdded, ResourcesPMS.txtRequisitionFileInfoEdited,
                    new Requisition_FileToSerializeConverter(), new Requisition_FileFromSerializeConverter()),
                new FileConverterInfo(ImportStepEnum.JobOrderItem_File_Add, ImportStepEnum.JobOrderItem_File_Edit,
                    ResourcesPMS.txtJobOrderItem_FileAdded, ResourcesPMS.txtJobOrderItem_FileEdited,
                    new JobOrderItem_FileToSerializeConverter(), new JobOrderItem_FileFromSerializeConverter()),
                new FileConverterInfo(ImportStepEnum.SpareOrderItem_File_Add, ImportStepEnum.SpareOrderItem_File_Edit,
                    ResourcesPMS.txtSpareOrderItem_FileAdded, ResourcesPMS.txtSpareOrderItem_FileEdited,
                    new SpareOrderItem_FileToSerializeConverter(), new SpareOrderItem_FileFromSerializeConverter()),
                new FileConverterInfo(ImportStepEnum.DMS_FileInfo_Add, ImportStepEnum.DMS_FileInfo_Edit,
                    ResourcesPMS.txtDocFilesAdded, ResourcesPMS.txtDocFilesEdited,
                    new DMSDocument_FileToSerializeConverter(), new DMSDocument_FileFromSerializeConverter()),
                new FileConverterInfo(ImportStepEnum.DMS_DocumentTitle_File_Add,
                    ImportStepEnum.DMS_DocumentTitle_File_Edit, ResourcesPMS.txtDMSDocumentTitle_FileAdded,
                    ResourcesPMS.txtDMSDocumentTitle_FileEdited, new DMS_DocumentTitle_FileToSerializeConverter(),
                    new DMS_DocumentTitle_FileFromSerializeConverter()),
                new FileConverterInfo(ImportStepEnum.CompanySettingLogo_File_Add,
                    ImportStepEnum.CompanySettingLogo_File_Edit, ResourcesPMS.txtCompanyFilesAdded,
                    ResourcesPMS.txtCompanyFilesEdited, new CompanySettingLogo_FileToSerializeConverter(),
                    new CompanySettingLogo_FileFromSerializeConverter()),
                new FileConverterInfo(ImportStepEnum.DMS_SmsDocument_File_Add,
                    ImportStepEnum.DMS_SmsDocument_File_Edit, ResourcesPMS.txtSmsFilesAdded,
                    ResourcesPMS.txtSmsFilesEdited, new DMS_SmsDocument_FileToSerializeConverter(),
                    new DMS_SmsDocument_FileFromSerializeConverter()),
                new FileConverterInfo(ImportStepEnum.HSEQ_Inspection_File_Add, ImportStepEnum.HSEQ_Inspection_File_Edit,
                    ResourcesPMS.txtHSEQ_InspectionFilesAdded, ResourcesPMS.txtHSEQ_InspectionFilesEdited,
                    new HSEQ_Inspection_FileToSerializeConverter(), new HSEQ_Inspection_FileFromSerializeConverter()),
                new FileConverterInfo(ImportStepEnum.HSEQ_Observation_File_Add,
                    ImportStepEnum.HSEQ_Observation_File_Edit, ResourcesPMS.txtHSEQ_ObservationFilesAdded,
                    ResourcesPMS.txtHSEQ_ObservationFilesEdited, new HSEQ_Observation_FileToSerializeConverter(),
                    new HSEQ_Observation_FileFromSerializeConverter())
            };
            // The list holds one entry per owned-file kind; steps such as File_Add or JobFile_Add
            // that are absent here get no converter from this table.
            return list;
        }
    }
}
