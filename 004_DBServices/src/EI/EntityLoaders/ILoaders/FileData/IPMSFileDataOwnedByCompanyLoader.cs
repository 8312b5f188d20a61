using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.Files;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.PMS.FileInfo;

namespace DBServices.EI.EntityLoaders.ILoaders.FileData
{
    /// <summary>
    /// Базовый класс и типизированый contract класса Loader-а процесса экспорта-импорта файлов, 
    /// расположенных в корпоративном хранилище для ВТ Флота
    /// </summary>
    /// <typeparam name="ChEntity">Тип редактируемой сущности</typeparam>
    internal abstract class IPMSFileDataOwnedByCompanyLoader<ChEntity> : IFileDataOwnedByCompanyLoader<ChEntity, pms_FileInfo>
        where ChEntity : IChangingEntityFileInfo<pms_FileInfo>
    {
        #region __Overrides__

        #region __AbstractOverrides__

        /// <summary>
        /// Получает список условий, которому должна соответствовать
        /// EDM pms_FileInfo-сущность на экспорт-сущность типа ChEntity
        /// </summary>
        protected override List<Expression<Func<pms_FileInfo, bool>>> GetConditionsForExport(EIArgs args)
        {
            // Selects a file for export to a ship when that ship has no export record for it, or
            // when the file data changed after the ship's last export. For example, a last export
            // at 10:00 with data modified at 11:00 is exported again.
            var conditions = new List<Expression<Func<pms_FileInfo, bool>>>();
            conditions.Add(item =>
                !item.pms_FileDataExportInfos.Where(i => i.IdShip == args.IdShip).Any() ||
                item.pms_FileDataExportInfos.Where(i => i.IdShip == args.IdShip).FirstOrDefault().LastExportDate < item.C_ChangeInfoFileData.ModifyDate);
            return conditions;
        }

        /// <summary>
        /// Возвращает массива байт, которые являются контентом файла
        /// </summary>
        /// <param name="idFileInfo">Id файла</param>
        public override byte[] GetFileData(int idFileInfo)
        {
            // Reads the content by file info id from the shared file data store rather than from
            // the loaded entity.
            return DBServices.PMS.FileInfo.PMS_FileInfoData.GetFileData(idFileInfo);
        }

        #endregion __AbstractOverrides__

        #region __VirtualOverrides__

        /// <summary>
        /// Получает информацию об экспорте файла для указанного общего корпоративного хранилища конкретного ВТ Флота
        /// </summary>
        /// <param name="args">Параметры, определяющие область операции экспорта</param>
        /// <param name="exportedEntity">Сущность, для которой собираем условия</param>
        public override DBServices.Files.IFileDataExportInfo CollectExportInfoOfExportedEntity(EIArgs args, ChEntity exportedEntity)
        {
            // Reuses the existing export record for this file and ship so repeated exports update
            // one record instead of adding another. args.IdShip must have a value here, or .Value
            // throws.
            var res = PMS_FileDataExportInfo.GetExportInfo(exportedEntity.Id, args.IdShip.Value);
            if (res != null)
                return res;

            // First export of this file to this ship: a new record keyed by file id and ship id.
            return new PMS_FileDataExportInfo()
            {
                IdFileInfo = exportedEntity.Id,
                IdShip = args.IdShip.Value
            };
        }

        #endregion __VirtualOverrides__

        #endregion __Overrides__
    }
}
