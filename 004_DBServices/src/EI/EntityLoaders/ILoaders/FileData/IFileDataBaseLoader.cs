using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI.Services;
using DBServices.Files;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.ILoaders.FileData
{
    /// <summary>
    /// Базовый класс Loader-а данных файлов: выгружаются сущности о файлах, данные которых
    /// изменились (по записи об изменениях данных файла), а сами данные читаются по Id.
    /// </summary>
    internal abstract class IFileDataBaseLoader<ChEntity, IC_Entity> : ILogRecordLoader<ChEntity, IC_Entity>, IFileDataLoader<ChEntity>
        where ChEntity : IChangingEntityFileInfo<IC_Entity>
        where IC_Entity : class, IC_LogRecordWithChangeInfo, IC_FileInfoWithChangeInfoFileData
    {
        /// <summary>
        /// Общее условие выборки - изменение данных файла до даты пакета.
        /// </summary>
        internal override ExportService<ChEntity, IC_Entity> CreateExportService(
            ExportService<ChEntity, IC_Entity>.GetIC_EntitiesMethod getDataForExport,
            ExportService<ChEntity, IC_Entity>.GetConditionsMethod getConditionsForExport)
        {
            return new ExportFileDataService<ChEntity, IC_Entity>(true, getDataForExport, getConditionsForExport, CreateEntity);
        }

        protected override List<Expression<Func<IC_Entity, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            return GetConditionsFileDataChangedSinceExport(args);
        }

        protected override List<Expression<Func<IC_Entity, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            return GetConditionsFileDataChangedSinceExport(args);
        }

        /// <summary>
        /// After an earlier package only files whose data changed since their own last export go.
        /// </summary>
        static List<Expression<Func<IC_Entity, bool>>> GetConditionsFileDataChangedSinceExport(EIArgs args)
        {
            var conditions = new List<Expression<Func<IC_Entity, bool>>>();
            if (args.LastPackageDate.HasValue)
                conditions.Add(item => !item.C_ChangeInfoFileData.ExportDate.HasValue ||
                                       item.C_ChangeInfoFileData.ExportDate < item.C_ChangeInfoFileData.ModifyDate);
            return conditions;
        }

        /// <summary>
        /// The change info record of the file data, to be stamped with the package.
        /// </summary>
        public override List<ChangeInfoRecord> CollectChangeInfoOfExportedEntity(ChEntity exportedEntity)
        {
            ChangeInfoRecord changeInfo = ChangingEntityManager.CreateChangeInfoImitator(exportedEntity.IdChangeInfoFileData);
            if (exportedEntity.ChangeInfoFileData != null)
                changeInfo.State = exportedEntity.ChangeInfoFileData.State;
            return new List<ChangeInfoRecord> { changeInfo };
        }

        /// <summary>
        /// Данные файла по Id сущности о файле.
        /// </summary>
        public abstract byte[] GetFileData(int id);

        /// <summary>
        /// Сведения о выгрузке данных файла на судно пакета; null - не ведутся.
        /// </summary>
        public abstract IFileDataExportInfo CollectExportInfoOfExportedEntity(EIArgs args, ChEntity exportedEntity);
    }

    /// <summary>
    /// Loader данных файлов судна: у файла одна другая сторона, поэтому сведений о выгрузке по
    /// судам нет - выгрузку отмечает запись об изменениях данных файла.
    /// </summary>
    internal abstract class IFileDataOwnedByShipLoader<ChEntity, IC_Entity> : IFileDataBaseLoader<ChEntity, IC_Entity>
        where ChEntity : IChangingEntityFileInfo<IC_Entity>
        where IC_Entity : class, IC_LogRecordWithChangeInfo, IC_FileInfoWithChangeInfoFileData
    {
        public override IFileDataExportInfo CollectExportInfoOfExportedEntity(EIArgs args, ChEntity exportedEntity)
        {
            return null;
        }
    }
}
