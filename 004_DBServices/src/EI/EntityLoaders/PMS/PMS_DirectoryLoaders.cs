/*
 * Holds five loaders for company reference data sent to ships: partitions, company settings, logo
 * file information, spare manufacturer catalogs and requisition departments. Each one's ship
 * export query reads its whole set with the change info eagerly loaded, except the logo file
 * loader, which keeps only file rows linked to a company logo. Lookups by Id or IDOuter read the
 * same sets and load the change info only when references are asked for. Rows are wrapped in the
 * matching entity type, with the context when looked up.
 */
namespace DBServices.EI.EntityLoaders.PMS
{
    using System.Data.Objects;
    using System.Linq;
    using DBServices.EDM;
    using DBServices.EI.EntityLoaders.ILoaders;
    using DBServices.PMS;
    using DBServices.PMS.Requisition;
    using DBServices.UsualEntity;

    /// <summary>Разделы (справочник компании) выгружаются на суда.</summary>
    internal class PMS_PartitionLoader : IEntityOwnedByCompanyLoader<PMS_Partition, pms_Partition>
    {
        /// <summary>
        /// The query itself has no ship filter, so every partition row is a candidate for every
        /// ship.
        /// </summary>
        protected override IQueryable<pms_Partition> GetForExportToShip(MainContext context)
        {
            return context.pms_Partitions.Include(ChangeInfoRecord.EntityName);
        }

        protected override IQueryable<pms_Partition> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_Partition> query = context.pms_Partitions;
            // Include is applied to the ObjectQuery only when references are requested. Otherwise
            // the bare set is returned and no related rows are eager-loaded.
            return loadWithReferences ? query.Include(ChangeInfoRecord.EntityName) : query;
        }

        protected override PMS_Partition CreateEntity(pms_Partition c_entity)
        {
            return new PMS_Partition(c_entity);
        }

        protected override PMS_Partition CreateEntityLoadedByIdOrIDOuter(pms_Partition c_entity, MainContext context)
        {
            // The context goes into the entity together with the row here, unlike the export path,
            // which builds the entity from the row alone.
            return new PMS_Partition(c_entity, context);
        }
    }

    /// <summary>Настройки компании выгружаются на суда.</summary>
    internal class PMS_CompanySettingLoader : IEntityOwnedByCompanyLoader<PMS_CompanySetting, pms_CompanySetting>
    {
        /// <summary>
        /// The query reads the whole settings set without any ship filter.
        /// </summary>
        protected override IQueryable<pms_CompanySetting> GetForExportToShip(MainContext context)
        {
            return context.pms_CompanySettings.Include(ChangeInfoRecord.EntityName);
        }

        protected override IQueryable<pms_CompanySetting> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_CompanySetting> query = context.pms_CompanySettings;
            return loadWithReferences ? query.Include(ChangeInfoRecord.EntityName) : query;
        }

        protected override PMS_CompanySetting CreateEntity(pms_CompanySetting c_entity)
        {
            return new PMS_CompanySetting(c_entity);
        }

        protected override PMS_CompanySetting CreateEntityLoadedByIdOrIDOuter(pms_CompanySetting c_entity, MainContext context)
        {
            return new PMS_CompanySetting(c_entity, context);
        }
    }

    /// <summary>Сведения о файлах логотипа компании выгружаются на суда (данные файлов - своим Loader-ом).</summary>
    internal class PMS_CompanySettingLogoFileInfoLoader : IEntityOwnedByCompanyLoader<PMS_CompanySettingLogoFileInfo, pms_FileInfo>
    {
        protected override IQueryable<pms_FileInfo> GetForExportToShip(MainContext context)
        {
            // Keeps only file rows that at least one company-setting logo link points to. Other
            // files in the same table are not exported by this loader, while the lookups below
            // read the whole table.
            return context.pms_FileInfos.Include(ChangeInfoRecord.EntityName).Where(item => item.pms_CompanySetting_LogoFiles.Any());
        }

        protected override IQueryable<pms_FileInfo> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_FileInfo> query = context.pms_FileInfos;
            // Lookups are not limited to logo files, so the Id of any file row can resolve here.
            return loadWithReferences ? query.Include(ChangeInfoRecord.EntityName) : query;
        }

        protected override PMS_CompanySettingLogoFileInfo CreateEntity(pms_FileInfo c_entity)
        {
            return new PMS_CompanySettingLogoFileInfo(c_entity);
        }

        protected override PMS_CompanySettingLogoFileInfo CreateEntityLoadedByIdOrIDOuter(pms_FileInfo c_entity, MainContext context)
        {
            return new PMS_CompanySettingLogoFileInfo(c_entity, context);
        }
    }

    /// <summary>Каталоги производителей запасных частей (справочник компании) выгружаются на суда.</summary>
    internal class PMS_SpareManufacturerCatalogLoader : IEntityOwnedByCompanyLoader<PMS_SpareManufacturerCatalog, pms_SpareManufacturerCatalog>
    {
        protected override IQueryable<pms_SpareManufacturerCatalog> GetForExportToShip(MainContext context)
        {
            return context.pms_SpareManufacturerCatalogs.Include(ChangeInfoRecord.EntityName);
        }

        protected override IQueryable<pms_SpareManufacturerCatalog> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_SpareManufacturerCatalog> query = context.pms_SpareManufacturerCatalogs;
            // Lookups mirror export by eager-loading only the change info, and only when
            // loadWithReferences is true.
            return loadWithReferences ? query.Include(ChangeInfoRecord.EntityName) : query;
        }

        protected override PMS_SpareManufacturerCatalog CreateEntity(pms_SpareManufacturerCatalog c_entity)
        {
            return new PMS_SpareManufacturerCatalog(c_entity);
        }

        protected override PMS_SpareManufacturerCatalog CreateEntityLoadedByIdOrIDOuter(pms_SpareManufacturerCatalog c_entity, MainContext context)
        {
            return new PMS_SpareManufacturerCatalog(c_entity, context);
        }
    }

    /// <summary>Отделы заявок (справочник компании) выгружаются на суда.</summary>
    internal class PMS_RequisitionDepartmentLoader : IEntityOwnedByCompanyLoader<PMS_RequisitionDepartment, pms_RequisitionDepartment>
    {
        protected override IQueryable<pms_RequisitionDepartment> GetForExportToShip(MainContext context)
        {
            // No ship export conditions are overridden here. The selection for ships is the full
            // set, narrowed only by whatever the base loader adds.
            return context.pms_RequisitionDepartments.Include(ChangeInfoRecord.EntityName);
        }

        protected override IQueryable<pms_RequisitionDepartment> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_RequisitionDepartment> query = context.pms_RequisitionDepartments;
            return loadWithReferences ? query.Include(ChangeInfoRecord.EntityName) : query;
        }

        protected override PMS_RequisitionDepartment CreateEntity(pms_RequisitionDepartment c_entity)
        {
            // Built from the row alone for export; no context is attached.
            return new PMS_RequisitionDepartment(c_entity);
        }

        protected override PMS_RequisitionDepartment CreateEntityLoadedByIdOrIDOuter(pms_RequisitionDepartment c_entity, MainContext context)
        {
            return new PMS_RequisitionDepartment(c_entity, context);
        }
    }
}
