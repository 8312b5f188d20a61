/*
 * Pairs an export converter and an import converter for files attached to PMS requisitions. The
 * export side only declares its module and file type. The import side creates requisition file
 * records. When it is built with an index, it converts just that one entry from the package's add
 * or modify list through OldVersionConverter_2_1_14.CopyForRequestion instead of the whole list.
 */
using System.Collections.Generic;

using DBServices.EI.Export;
using DBServices.EI.Import;
using DBServices.PMS.Requisition;
using DBServices.UsualEntity;

using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using ImportExport.Managers.Converters.OldVersionConverter;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters.OwnedFile
{
    public class Requisition_FileToSerializeConverter : OwnerFileEntityToSerializeConverter<PMS_RequisitionFileInfo>
    {
        public Requisition_FileToSerializeConverter() { }

        public Requisition_FileToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            :
            base(exportManager, package)
        { }

        protected override ToConverterSpecificity ConverterSpecificity
        {
            get
            {
                // Marks the converter as handling PMS requisition files. The meaning of the three
                // true flags is defined by ToConverterSpecificity.
                return new ToConverterSpecificity(ToConverterSpecificity.FileModule.PMS, FileTypeVariants.RequestionFile, true, true, true);
            }
        }
    }

    public class Requisition_FileFromSerializeConverter : OwnerFileEntityFromSerializeConverter<PMS_RequisitionFileInfo, PMS_Requisition>
    {
        /// <summary>
        /// Index of the single package entry to convert. Null selects the base class's normal
        /// full-list path.
        /// </summary>
        private int? SkipForConvertation;

        /// <summary>
        /// Every constructor sets UseChangeNotification to true, whichever overload is used.
        /// </summary>
        public Requisition_FileFromSerializeConverter() { UseChangeNotification = true; }

        public Requisition_FileFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            :
            base(package, dbImportManager, args)
        {
            UseChangeNotification = true;
        }

        public Requisition_FileFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args, int skipForConvertation)
            :
            base(package, dbImportManager, args)
        {
            UseChangeNotification = true;
            SkipForConvertation = skipForConvertation;
        }

        protected override PMS_RequisitionFileInfo CreateDbEntity()
        {
            return new PMS_RequisitionFileInfo();
        }

        public override FileTypeVariants OwnerType
        {
            get
            {
                return FileTypeVariants.RequestionFile;
            }
        }

        protected override List<SerializableOwnerFile> AddedList
        {
            get
            {
                // The same index is applied to both the add list and the modify list, so it must
                // be in range for whichever list the base class reads.
                if (SkipForConvertation.HasValue)
                    return new List<SerializableOwnerFile>() { OldVersionConverter_2_1_14.CopyForRequestion(Package.RequisitionFileInfosToAdd[SkipForConvertation.Value]) };
                return base.AddedList;
            }
        }

        protected override List<SerializableOwnerFile> ModifiedList
        {
            get
            {
                if (SkipForConvertation.HasValue)
                    return new List<SerializableOwnerFile>() { OldVersionConverter_2_1_14.CopyForRequestion(Package.RequisitionFileInfosToModify[SkipForConvertation.Value]) };
                return base.ModifiedList;
            }
        }

        /// <summary>
        /// Because one entry has already been picked by index, nothing is skipped and 0 is returned
        /// in place of the base skip count taken from the step statistic.
        /// </summary>
        protected override int GetSkipNumber(ExportImportStepStatistic stepStatistic)
        {
            return SkipForConvertation.HasValue ? 0 : base.GetSkipNumber(stepStatistic);
        }
    }
}
