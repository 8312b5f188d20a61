/*
 * File-info entity for company setting logos, tying the generic owner file-info base to the logo
 * link set. It names that set and entity, points both getCollection overloads at it, and reports
 * the owning setting's IDOuter through the link. Its specificity marks it as company-managed and
 * one-way for export and import.
 */
using System.Linq;
using System.Data.Objects.DataClasses;
using DBServices.Files;
using DBServices.EDM;
using BaseLib;
using DBServices.PMS.FileInfo;

namespace DBServices.PMS
{
    public class PMS_CompanySettingLogoFileInfo : PMS_OwnerFileInfo<pms_CompanySetting_LogoFile>
    {
        internal static string RefEntitySetName { get { return "pms_CompanySetting_LogoFiles"; } }
        internal static string RefEntityName { get { return "pms_CompanySetting_LogoFile"; } }

        public override int? IDOuterOwner
        {
            get
            {
                // Yields null unless the link exists, its company-setting reference is already
                // loaded and the setting is not null; the reference is not loaded here, so an
                // unloaded one reads as no owner.
                return refFile == null || !refFile._entity.pms_CompanySettingReference.IsLoaded || refFile._entity.pms_CompanySetting == null
                                    ? null 
                                    : refFile._entity.pms_CompanySetting.IDOuter;
            }
        }

        public override EntityTypeVariant EntityType { get { return EntityTypeVariant.CompanySettingLogoFileInfo; } }

        internal override ChangingEntitySpecificity Specificity
        {
            get { return new ChangingEntitySpecificity(ChangingEntitySpecificity.Manager.Company, ChangingEntitySpecificity.ExportImportType.OneWay, false); }
        }

        public PMS_CompanySettingLogoFileInfo() : base() {}
        public PMS_CompanySettingLogoFileInfo(int id) : base(id) {}
        internal PMS_CompanySettingLogoFileInfo(pms_FileInfo entity) : base(entity) {}
        internal PMS_CompanySettingLogoFileInfo(pms_FileInfo entity, MainContext context) : base(entity, context) { }

        /// <summary>
        /// Returns a new empty logo file info so base code can make fresh instances of this exact
        /// type.
        /// </summary>
        internal override ChangingEntity<pms_FileInfo> GetNewChangingIC_EntityObject() { return new PMS_CompanySettingLogoFileInfo(); }
        protected internal override IQueryable<pms_CompanySetting_LogoFile> getCollection(MainContext context)
        {
            return context.pms_CompanySetting_LogoFiles;
        }
        /// <summary>
        /// The in-memory overload reads the link collection straight off the given file-info entity
        /// rather than querying the context.
        /// </summary>
        protected internal override EntityCollection<pms_CompanySetting_LogoFile> getCollection(pms_FileInfo entityFileInfo)
        {
            return entityFileInfo.pms_CompanySetting_LogoFiles;
        }

        protected internal override string getRefFileInfoEntitySetName()
        {
            return PMS_CompanySettingLogoFileInfo.RefEntitySetName;
        }

    }
}
