/*
 * Imports job order item file infos from a package. Normally it uses the owner-file lists filtered
 * to JobOrderItemFile. When built with a skip index, it instead handles one requisition file info
 * at that index, copied for a job order item by OldVersionConverter_2_1_14, and reports a skip
 * number of 0.
 */
using System.Collections.Generic;
using DBServices.EI.Import;
using ImportExport.SerializableEntities;
using DBServices.PMS.Requisition;
using ImportExport.Managers.Import;
using DBServices.UsualEntity;
using ImportExport.Managers.OwnedFile;
using ImportExport.Managers.Converters.OldVersionConverter;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters.OwnedFile
{
    public class JobOrderItem_FileFromSerializeConverter : OwnerFileEntityFromSerializeConverter<PMS_JobOrderItemFileInfo, PMS_JobOrderItem>
    {
        /// <summary>
        /// Null selects the normal lists. Otherwise it is one index used in both
        /// RequisitionFileInfosToAdd and RequisitionFileInfosToModify, so it must be in range for
        /// whichever list is read.
        /// </summary>
        int? SkipForConvertation;
        public JobOrderItem_FileFromSerializeConverter() { UseChangeNotification = true; }

        public JobOrderItem_FileFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        {
            UseChangeNotification = true;
        }

        public JobOrderItem_FileFromSerializeConverter(SerializablePackage package,
                                                       ImportManager dbImportManager,
                                                       ImportArgs args, int skipForConvertation)
            : base(package, dbImportManager, args)
        {
            UseChangeNotification = true;
            SkipForConvertation = skipForConvertation;
        }

        protected override PMS_JobOrderItemFileInfo CreateDbEntity()
        {
            return new PMS_JobOrderItemFileInfo();
        }

        public override FileTypeVariants OwnerType
        {
            get { return FileTypeVariants.JobOrderItemFile; }
        }

        protected override List<SerializableOwnerFile> AddedList
        {
            get
            {
                // Example: index 2 yields a one-element list holding a copy of
                // RequisitionFileInfosToAdd[2]. A new list and a new copy are made on each read.
                return SkipForConvertation == null ? 
                    base.AddedList : 
                    new List<SerializableOwnerFile> { OldVersionConverter_2_1_14.CopyForJobOrderItem(Package.RequisitionFileInfosToAdd[(int)SkipForConvertation]) };
            }
        }

        protected override List<SerializableOwnerFile> ModifiedList
        {
            get
            {
                return SkipForConvertation == null ? 
                    base.ModifiedList : 
                    new List<SerializableOwnerFile> { OldVersionConverter_2_1_14.CopyForJobOrderItem(Package.RequisitionFileInfosToModify[(int)SkipForConvertation]) };
            }
        }

        protected override int GetSkipNumber(ExportImportStepStatistic stepStatistic)
        {
            // The base count taken from stepStatistic is not applied to the one-element list.
            return SkipForConvertation == null ? base.GetSkipNumber(stepStatistic) : 0;
        }
    }
}
