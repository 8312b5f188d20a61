using DBServices.UsualEntity;

namespace ImportExport.Managers
{
    /// <summary>
    /// !!!!!!!!  SERIOUS COMMENTARY   !!!!!!!!!!!!!!
    /// 
    ///      DEPENDS ON Step.cs and  Condition_On_Filtration.cs and Condition filtered entity/file
    ///      
    /// ALSO SEE   CConstants_ExportImport.GetFileConverterUsingFileTypeVariant
    /// </summary>
    public enum FileTypeVariants
    {
        /// <summary>
        /// Values are stored and matched by number, so never renumber them; the gap after 7 means 8
        /// and 9 are unused and new members need fresh numbers.
        /// </summary>
        LibFile = 1,

        JobHistoryFile = 2,

        DMS_DocumentFile = 3,

        CompanySettingLogoFile = 4,

        PMSFile_OLD = 5,

        DMS_DocumentTitleFile = 6,

        DMS_SmsDocumentFile = 7,

        RequestionFile = 10,

        SpareOrderItemFile = 11,
        JobOrderItemFile = 12,

        HSEQ_InspectionFile = 13,
        HSEQ_ObservationFile = 14,
    }
}
