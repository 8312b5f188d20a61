/*
 * Defines export and import converters for two owner file kinds, spare order item files and
 * company setting logo files, on top of generic owner-file converter bases. The export side only
 * supplies a ToConverterSpecificity naming the PMS module, the file type and three flags. The
 * import side creates the database entity, reports its file type and adjusts which serialized list
 * is read. The spare order item importer can run on a single entry taken from the package's
 * requisition file lists and converted by OldVersionConverter_2_1_14. The logo importer runs that
 * converter's company setting replacements as its start actions.
 */
using System;
using System.Collections.Generic;
using DBServices.EI.Export;
using DBServices.EI.Import;
using ImportExport.SerializableEntities;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Windows;
using DBServices;
using DBServices.UsualEntity;
using DBServices.PMS.Requisition;
using ImportExport.Managers.Import;
using ImportExport.Managers.Converters.OldVersionConverter;
using DBServices.PMS;
using ImportExport.Managers.OwnedFile;

namespace ImportExport.Managers.Converters.OwnedFile
{
    /// <summary>
    /// SpareOrderItem_File Конвертер
    /// </summary>
    public class SpareOrderItem_FileToSerializeConverter : OwnerFileEntityToSerializeConverter<PMS_SpareOrderItemFileInfo>
    {
        public SpareOrderItem_FileToSerializeConverter() { }

        public SpareOrderItem_FileToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        protected override ToConverterSpecificity ConverterSpecificity
        {
            get
            {
                var module = ToConverterSpecificity.FileModule.PMS;
                var fileType = FileTypeVariants.SpareOrderItemFile;
                var considerSysNames = true;
                var considerActuality = true;
                // All three flags are set for spare order item files, unlike the logo converter,
                // which sets only considerSysNames.
                var considerConsistency = true;
                return new ToConverterSpecificity(module, fileType, considerSysNames, considerActuality, considerConsistency);
            }
        }
    }

    /// <summary>
    /// SpareOrderItem_File Конвертер
    /// </summary>
    public class SpareOrderItem_FileFromSerializeConverter : OwnerFileEntityFromSerializeConverter<PMS_SpareOrderItemFileInfo, PMS_SpareOrderItem>
    {
        /// <summary>
        /// Change notification is switched on in every constructor of this converter; the logo
        /// importer leaves it unset.
        /// </summary>
        public SpareOrderItem_FileFromSerializeConverter() { this.UseChangeNotification = true; }

        public SpareOrderItem_FileFromSerializeConverter(SerializablePackage package, DBServices.EI.Import.ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        {
            this.UseChangeNotification = true;
        }

        public SpareOrderItem_FileFromSerializeConverter(SerializablePackage package, DBServices.EI.Import.ImportManager dbImportManager, ImportArgs args, Int32 skipForConvertation)
            : base(package, dbImportManager, args)
        {
            this.UseChangeNotification = true;

            // Setting this index switches AddedList, ModifiedList and GetSkipNumber into the
            // single-entry mode below.
            this.SkipForConvertation = skipForConvertation;
        }

        private Int32? SkipForConvertation;

        protected override PMS_SpareOrderItemFileInfo CreateDbEntity()
        {
            return new PMS_SpareOrderItemFileInfo();
        }

        public override FileTypeVariants OwnerType { get { return FileTypeVariants.SpareOrderItemFile; } }

        /// <summary>
        /// Example: with SkipForConvertation = 3, the added list is one copy of
        /// RequisitionFileInfosToAdd[3], built anew on each read, so the index must be valid for
        /// that list.
        /// </summary>
        protected override List<SerializableOwnerFile> AddedList { get { return SkipForConvertation.HasValue ? new List<SerializableOwnerFile>() { OldVersionConverter_2_1_14.CopyForSpareOrderItem(this.Package.RequisitionFileInfosToAdd[this.SkipForConvertation.Value]) } : base.AddedList; } }
        protected override List<SerializableOwnerFile> ModifiedList { get { return SkipForConvertation.HasValue ? new List<SerializableOwnerFile>() { OldVersionConverter_2_1_14.CopyForSpareOrderItem(this.Package.RequisitionFileInfosToModify[this.SkipForConvertation.Value]) } : base.ModifiedList; } }

        /// <summary>
        /// In single-entry mode the one-element list is read from its start, so the skip count from
        /// the step statistic is not used.
        /// </summary>
        protected override Int32 GetSkipNumber(ExportImportStepStatistic stepStatistic) { return SkipForConvertation.HasValue ? 0 : base.GetSkipNumber(stepStatistic); }
    }

    /// <summary>
    /// CompanySettingLogo_File Конвертер
    /// </summary>
    public class CompanySettingLogo_FileToSerializeConverter : OwnerFileEntityToSerializeConverter<PMS_CompanySettingLogoFileInfo>
    {
        public CompanySettingLogo_FileToSerializeConverter() { }

        public CompanySettingLogo_FileToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        protected override ToConverterSpecificity ConverterSpecificity
        {
            get
            {
                var module = ToConverterSpecificity.FileModule.PMS;
                var fileType = FileTypeVariants.CompanySettingLogoFile;
                var considerSysNames = true;
                var considerActuality = false;
                var considerConsistency = false;
                return new ToConverterSpecificity(module, fileType, considerSysNames, considerActuality, considerConsistency);
            }
        }
    }

    /// <summary>
    /// CompanySettingLogo_File Конвертер
    /// </summary>
    public class CompanySettingLogo_FileFromSerializeConverter : OwnerFileEntityFromSerializeConverter<PMS_CompanySettingLogoFileInfo, PMS_CompanySetting>
    {
        public CompanySettingLogo_FileFromSerializeConverter() { }

        public CompanySettingLogo_FileFromSerializeConverter(SerializablePackage package, DBServices.EI.Import.ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        { }

        protected override PMS_CompanySettingLogoFileInfo CreateDbEntity()
        {
            return new PMS_CompanySettingLogoFileInfo();
        }

        public override FileTypeVariants OwnerType { get { return FileTypeVariants.CompanySettingLogoFile; } }

        protected override void StartActions_Added()
        {
            // Instead of the base start action, the package is passed to the old-version company
            // settings replacement.
            OldVersionConverter_2_1_14.ReplaceCompanySettingsFiles_Added(Package);
        }

        protected override void StartActions_Modified()
        {
            OldVersionConverter_2_1_14.ReplaceCompanySettingsFiles_Modified(Package);
        }

        public override void SetFileDataAndSave(String archivePacketPath, String fileName, Int32 idOuter, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
        {
            // The file is saved through the base class first; only after that, on a ship-type
            // module, are the company settings in Module cleared.
            base.SetFileDataAndSave(archivePacketPath, fileName, idOuter, eiPackage, stepStatistic);

            if (BaseLib.AppManager.CommonInfo.Module_IsTypeShip)
                Module.CompanySettingsClear();
        }
    }
}
