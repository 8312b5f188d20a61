/*
 * Export converter for job order item file infos; apart from the specificity, all behaviour comes
 * from OwnerFileEntityToSerializeConverter.
 */
using DBServices.PMS.Requisition;
using DBServices.EI.Export;
using ImportExport.SerializableEntities;
using System.Data.Linq;
using BaseLib;
using ImportExport.Managers.OwnedFile;

namespace ImportExport.Managers.Converters.OwnedFile
{
    public class JobOrderItem_FileToSerializeConverter : OwnerFileEntityToSerializeConverter<PMS_JobOrderItemFileInfo>
    {
        public JobOrderItem_FileToSerializeConverter() { }

        public JobOrderItem_FileToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package) { }


        protected override ToConverterSpecificity ConverterSpecificity
        {
            get
            {
                // Sets module PMS and type JobOrderItemFile with all three flags true. A new
                // object is returned on each read, and the base reads it to choose the content
                // converter, for the export flags and in SetIsAdded.
                return new ToConverterSpecificity(ToConverterSpecificity.FileModule.PMS,
                                                    FileTypeVariants.JobOrderItemFile,
                                                    true,
                                                    true,
                                                    true);
            }
        }
    }
}
