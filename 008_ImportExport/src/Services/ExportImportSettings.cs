/*
 * Export and import options saved and loaded through CommonAppSettingsManager. The constructor
 * sets the paging and upload-size defaults. The folder names start as null and LogDebugMessages as
 * false until they are loaded or set.
 */
using System;
using System.Xml.Serialization;
using BaseLib;
namespace ImportExport.Services
{
    [Serializable]
    public class ExportImportSettings : ICommonAppSettings
    {
        /// <summary>
        /// A fixed suffix that is left out of XML, so it is never read back from a saved file.
        /// </summary>
        [XmlIgnore]
        public string PostfixFileName { get { return "EI"; } }

        public int ExportImportExecuting_NumberInPage { get; set; }
        public int ExportImportExecuting_CommandInPage { get; set; }
        public int ExportImportExecuting_NumberForSparePreparation { get; set; }

        public int SizeOfUploadedPart_Mb { get; set; }

        public string ImportFolderName { get; set; }
        public string ProcessedFolderName { get; set; }
        public string ExportFolderName { get; set; }

        public bool LogDebugMessages { get; set; }

        public ExportImportSettings()
        {
            ExportImportExecuting_NumberInPage = 500;
            ExportImportExecuting_CommandInPage = 10;
            ExportImportExecuting_NumberForSparePreparation = 100;

            // The size of each uploaded part, in megabytes.
            SizeOfUploadedPart_Mb = 30;
        }

        public bool Save()
        {
            return new CommonAppSettingsManager<ExportImportSettings>().Save(this);
        }
    }
}
