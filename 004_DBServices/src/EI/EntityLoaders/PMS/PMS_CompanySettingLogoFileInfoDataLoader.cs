using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI.EntityLoaders.ILoaders.FileData;
using DBServices.Files;
using DBServices.PMS;
using DBServices.PMS.FileInfo;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.PMS
{
    /// <summary>
    /// Loader процесса экспорта-импорта файла PMS-а (логотипа компании)
    /// </summary>
    internal class PMS_CompanySettingLogoFileInfoDataLoader : IPMSFileDataOwnedByCompanyLoader<PMS_CompanySettingLogoFileInfo>
    {
        #region __Overrides__

        /// <summary>
        /// Получает запрос, полностью независимый от текущего состояния Loader,
        /// необходимый для получения выборки всех необходимых сущностей из БД для экспорта на корабль
        /// </summary>
        protected override IQueryable<pms_FileInfo> GetForExportToShip(MainContext context)
        {
            // Builds the shared base query with related data included, so the conditions below can
            // read change info and export records without extra per-row loads.
            return getForExportWithCommonReference(context);
        }

        /// <summary>
        /// Получает список условий, которому должна соответствовать
        /// EDM pms_FileInfo-сущность на экспорт на корабль-сущность типа ChEntity
        /// </summary>
        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            // Keeps the base conditions, including the changed-since-last-export check, and
            // narrows them further.
            List<Expression<Func<pms_FileInfo, bool>>> conditions = base.GetConditionsForExportToShip(args);
            // Restricts export to file records linked as a company setting logo, so other files in
            // the same table are not sent by this loader.
            conditions.Add(item => item.pms_CompanySetting_LogoFiles.Any());

            return conditions;
        }

        /// <summary>
        /// Возвращает запрос (не полностью независимый от текущего состояния Loader), который выполняется при первом 
        /// обращении к Loader-у на предмет экспорта-импорта сущности типа ChEntity. Необходим для оптимизации
        /// производительности
        /// </summary>
        /// <param name="context">Контекст на основе которого необходимо возвращать ObjectQuery</param>
        /// <returns></returns>
        private ObjectQuery<pms_FileInfo> getForExportWithCommonReference(MainContext context)
        {
            // Includes change info for file data and the export records, which the base export
            // condition compares per ship.
            return context.pms_FileInfos
                .Include(ChangeInfoRecord.EntityName_FileData)
                .Include(PMS_FileDataExportInfo.EntitySetName);
        }

        /// <summary>
        /// Сохраняет в БД сущность-аналог указанной
        /// </summary>
        /// <param name="c_entity">EDM-сущность, на основе которой создавалась сущность-аналог</param>
        protected override PMS_CompanySettingLogoFileInfo CreateEntity(pms_FileInfo c_entity)
        {
            // Wraps the stored record in the editable logo file entity used by the rest of the
            // import/export process.
            return new PMS_CompanySettingLogoFileInfo(c_entity);
        }
        #endregion __Overrides__
    }
}
