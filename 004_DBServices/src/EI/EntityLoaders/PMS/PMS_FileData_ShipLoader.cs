/*
 * Selects ship-owned PMS file records for export to the company or to a ship, and reads a file's
 * bytes by id. Both directions start from the same query, which eagerly includes the record's
 * change-info file data and its shared library file record. Both directions filter with the same
 * date condition, and export to a ship also filters by ship id when one is given. The constructor
 * sets UseCommonCondition to false on both exporters inherited from the base loader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntityObject = System.Data.Objects.DataClasses.EntityObject;
using DBServices.EI.EntityLoaders.PMS;
using DBServices.PMS;
using DBServices.EI.EntityLoaders.ILoaders;
using DBServices.EI.EntityLoaders.ILoaders.FileData;
using DBServices.PMS.FileInfo;
using DBServices.UsualEntity;
using DBServices.DMS.FileInfo;

namespace DBServices.EI.EntityLoaders.PMS
{
	/// <summary>
	/// Файлы
	/// </summary>
    class PMS_FileData_ShipLoader : IFileDataOwnedByShipLoader<PMS_FileInfo_Ship, EDM.pms_FileInfo_Ship>
    {

        public PMS_FileData_ShipLoader()
            : base()
        {   
            // Runs after the base constructor, which must already have created both exporters, or
            // these lines throw NullReferenceException.
            _ExporterToCompany.UseCommonCondition = false;
            _ExporterToShip.UseCommonCondition = false;
        }

        #region Переопределенные и частные методы

        /// <summary>
        /// Export to a ship and export to the company use the same base query and differ only in
        /// their conditions.
        /// </summary>
        protected override System.Linq.IQueryable<EDM.pms_FileInfo_Ship> GetForExportToShip(EDM.MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<System.Linq.Expressions.Expression<Func<EDM.pms_FileInfo_Ship, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var result = GetCommonConditionsForExport(args);
            // Without an IdShip the ship filter is skipped, and records for every ship pass,
            // subject to the common date condition.
            if (args.IdShip.HasValue)
                result.Add(item => item.IdShip == args.IdShip.Value);

            return result;
        }

        protected override System.Linq.IQueryable<EDM.pms_FileInfo_Ship> GetForExportToCompany(EDM.MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<System.Linq.Expressions.Expression<Func<EDM.pms_FileInfo_Ship, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            // Export to the company uses only the common date condition, with no ship filter.
            return GetCommonConditionsForExport(args);
        }


        /// <summary>
        /// Получить файлы (FileData_Ship), удовлетворяющие всем условиям экспорта.
        /// Объекты общей ссылки (FileData) для таких FileData_Ship получены кэшем в как можно большем числе эиемых объектов.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        private System.Data.Objects.ObjectQuery<EDM.pms_FileInfo_Ship> getForExportWithCommonReference(EDM.MainContext context)
        {
            // Include loads the change-info file data and the library file record in the same
            // query, so they are materialized with each record instead of being fetched one by one
            // later.
            return context.pms_FileInfo_Ships
                    .Include(ChangeInfoRecord.EntityName_FileData)
                    .Include(PMS_FileLibInfo.EntityName);
        }

        /// <summary>
        /// Набор условий (условие как предикат Linq), выделяющий записи для экспорта одного из типов: экспорт в компанию, экспорт на судно.
        /// </summary>
        /// <returns></returns>
        protected System.Collections.Generic.List<System.Linq.Expressions.Expression<Func<EDM.pms_FileInfo_Ship, bool>>> GetCommonConditionsForExport(EIArgs args)
        {
            // A record qualifies in one of two ways. If the library record's modify date is set
            // and before the package date, the record qualifies when it was never exported or was
            // exported before that date. If the library record has no modify date, the same test
            // uses the record's own modify date. A library modify date on or after the package
            // date excludes the record. Example: library modified on day 5, package on day 10; a
            // record exported on day 3 qualifies, and one exported on day 6 does not.
            return new System.Collections.Generic.List<System.Linq.Expressions.Expression<Func<EDM.pms_FileInfo_Ship, bool>>>() 
            {
                item => (item.pms_FileLibInfo.C_ChangeInfoFileData.ModifyDate.HasValue && item.pms_FileLibInfo.C_ChangeInfoFileData.ModifyDate < args.CurrentPackageDate
                         && (!item.C_ChangeInfoFileData.ExportDate.HasValue || item.C_ChangeInfoFileData.ExportDate < item.pms_FileLibInfo.C_ChangeInfoFileData.ModifyDate)
                        )
                        ||
                        (!item.pms_FileLibInfo.C_ChangeInfoFileData.ModifyDate.HasValue && item.C_ChangeInfoFileData.ModifyDate.HasValue && item.C_ChangeInfoFileData.ModifyDate < args.CurrentPackageDate
                         && (!item.C_ChangeInfoFileData.ExportDate.HasValue || item.C_ChangeInfoFileData.ExportDate < item.C_ChangeInfoFileData.ModifyDate)
                        )
            };
        }

        protected override PMS_FileInfo_Ship CreateEntity(EDM.pms_FileInfo_Ship c_entity)
        {
            // Wraps the raw entity in its service-layer class.
            return new PMS_FileInfo_Ship(c_entity);
        }

        /// <summary>
        /// Возвращает массив байтов с данными файла с указанным Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override byte[] GetFileData(int id)
        {
            return PMS_FileInfo_Ship.GetFileData(id);
        }
        #endregion

    }
}
