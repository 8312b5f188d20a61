using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using DBServices.EDM;
using DBServices.EI.Export.Exporters;
using DBServices.EI.Import;
using DBServices.EI.Services;
using DBServices.UsualEntity;

namespace DBServices.EI.EntityLoaders.ILoaders
{
    /// <summary>
    /// Базовый класс Loader-а экспорта-импорта сущностей типа ChEntity, хранимых в строках типа
    /// IC_Entity: выборка для экспорта на судно и в компанию (постранично, по условиям), сбор записей
    /// об изменениях выгруженных сущностей, добавление и сохранение по импорту и выполнение команд
    /// удаления в одной транзакции. Направление, для которого выборка не задана, не поддерживается.
    /// Записи журнала не ищутся по Id или IDOuter: их только добавляют.
    /// </summary>
    internal abstract class ILogRecordLoader<ChEntity, IC_Entity> : ILoader<ChEntity>
        where ChEntity : IChangingLogRecord<IC_Entity>
        where IC_Entity : class, IC_LogRecordWithChangeInfo
    {
        #region Fields

        internal ExportService<ChEntity, IC_Entity> _ExporterToShip;
        internal ExportService<ChEntity, IC_Entity> _ExporterToCompany;
        ImportService<ChEntity> _Importer;

        #endregion

        protected ILogRecordLoader()
        {
            _ExporterToShip = CreateExportService(GetForExportToShip, GetConditionsForExportToShip);
            _ExporterToCompany = CreateExportService(GetForExportToCompany, GetConditionsForExportToCompany);
            _Importer = new ImportService<ChEntity>(AddByImportInTransact, SaveByImportInTransact, ExecuteRemoveCommandInTransact);
        }

        /// <summary>
        /// Служба выборки для экспорта, общее условие которой - изменение записи до даты пакета.
        /// </summary>
        internal virtual ExportService<ChEntity, IC_Entity> CreateExportService(
            ExportService<ChEntity, IC_Entity>.GetIC_EntitiesMethod getDataForExport,
            ExportService<ChEntity, IC_Entity>.GetConditionsMethod getConditionsForExport)
        {
            return new ExportService<ChEntity, IC_Entity>(true, getDataForExport, getConditionsForExport, CreateEntity);
        }

        #region Методы для экспорта

        /// <summary>
        /// Запрос всех строк, из которых выбираются выгружаемые на судно.
        /// </summary>
        protected virtual IQueryable<IC_Entity> GetForExportToShip(MainContext context)
        {
            throw new NotSupportedException(string.Format("{0} is not exported to ships", typeof(ChEntity).Name));
        }

        /// <summary>
        /// Запрос всех строк, из которых выбираются выгружаемые в компанию.
        /// </summary>
        protected virtual IQueryable<IC_Entity> GetForExportToCompany(MainContext context)
        {
            throw new NotSupportedException(string.Format("{0} is not exported to the company", typeof(ChEntity).Name));
        }

        /// <summary>
        /// After an earlier package only the records changed since their own last export go again;
        /// the first package takes all of them.
        /// </summary>
        protected virtual List<Expression<Func<IC_Entity, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            return GetConditionsChangedSinceExport(args);
        }

        protected virtual List<Expression<Func<IC_Entity, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            return GetConditionsChangedSinceExport(args);
        }

        static List<Expression<Func<IC_Entity, bool>>> GetConditionsChangedSinceExport(EIArgs args)
        {
            var conditions = new List<Expression<Func<IC_Entity, bool>>>();
            if (args.LastPackageDate.HasValue)
                conditions.Add(item => !item.C_ChangeInfo.ExportDate.HasValue ||
                                       item.C_ChangeInfo.ExportDate < item.C_ChangeInfo.ModifyDate);
            return conditions;
        }

        /// <summary>
        /// Создает сущность ChEntity для выгружаемой строки.
        /// </summary>
        protected abstract ChEntity CreateEntity(IC_Entity c_entity);

        public List<ChEntity> GetForExportToShip(EIArgs args, ExportPagenator pagenator)
        {
            return _ExporterToShip.GetExportData(args, pagenator);
        }

        public List<ChEntity> GetForExportToCompany(EIArgs args, ExportPagenator pagenator)
        {
            return _ExporterToCompany.GetExportData(args, pagenator);
        }

        public bool IsDataForExportToShipExisted(EIArgs args)
        {
            return _ExporterToShip.IsDataForExportExisted(args);
        }

        public bool IsDataForExportToCompanyExisted(EIArgs args)
        {
            return _ExporterToCompany.IsDataForExportExisted(args);
        }

        /// <summary>
        /// The change info record of the exported entity, to be stamped with the package: an
        /// imitator by its Id that keeps the state it was exported in.
        /// </summary>
        public virtual List<ChangeInfoRecord> CollectChangeInfoOfExportedEntity(ChEntity exportedEntity)
        {
            ChangeInfoRecord changeInfo = ChangingEntityManager.CreateChangeInfoImitator(exportedEntity);
            if (exportedEntity.ChangeInfo != null)
                changeInfo.State = exportedEntity.ChangeInfo.State;
            return new List<ChangeInfoRecord> { changeInfo };
        }

        #endregion

        #region Поиск по Id или IDOuter

        public virtual ChEntity GetEntityById(int id, bool loadWithReferences)
        {
            throw new NotSupportedException(string.Format("{0} is not looked up by id", typeof(ChEntity).Name));
        }

        public virtual ChEntity GetEntityByIDOuter(int idOuter, EIArgs args, bool loadWithReferences)
        {
            throw new NotSupportedException(string.Format("{0} is not looked up by outer id", typeof(ChEntity).Name));
        }

        public virtual int? GetEntityIdByIDOuter(int idOuter, EIArgs args)
        {
            throw new NotSupportedException(string.Format("{0} is not looked up by outer id", typeof(ChEntity).Name));
        }

        public virtual bool IsEntityWithIdExisted(int id)
        {
            throw new NotSupportedException(string.Format("{0} is not looked up by id", typeof(ChEntity).Name));
        }

        #endregion

        #region Импорт

        public void AddByImport(ImportDataSet<ChEntity> dataSet, ExportImportPackage package)
        {
            _Importer.AddByImport(dataSet, package);
        }

        public void SaveByImport(ImportDataSet<ChEntity> dataSet, ExportImportPackage package)
        {
            _Importer.SaveByImport(dataSet, package);
        }

        public void ExecuteRemoveCommands(List<RemoveCommand> cmdList, EIArgs args, ExportImportPackage package)
        {
            _Importer.ExecuteRemoveCommandByImport(cmdList, args, package);
        }

        protected internal virtual void AddByImportInTransact(ChEntity entity, ref List<UsedContext> listUsedContext)
        {
            entity.AddByImportInTransact(ref listUsedContext);
        }

        protected internal virtual void SaveByImportInTransact(ChEntity entity, ref List<UsedContext> listUsedContext)
        {
            entity.SaveByImportInTransact(ref listUsedContext);
        }

        /// <summary>
        /// The command names the entity by its Id here (IDEntityOuter) when the sender knew it, else
        /// by the sender's Id, which is the IDOuter here. An entity already gone is skipped.
        /// </summary>
        protected internal virtual void ExecuteRemoveCommandInTransact(RemoveCommand cmd, EIArgs args, ref List<UsedContext> listUsedContext)
        {
            ChEntity entity = default(ChEntity);
            if (cmd.IDEntityOuter.HasValue)
                entity = GetEntityById(cmd.IDEntityOuter.Value, false);
            else if (cmd.IdEntity.HasValue)
                entity = GetEntityByIDOuter(cmd.IdEntity.Value, args, false);
            if (entity == null) return;

            DeleteByRemoveCommandInTransact(entity, ref listUsedContext);

            // The context the entity was loaded in is released with the transaction's contexts.
            var loaded = entity as ChangingEntity;
            if (loaded != null && loaded.GetContext() != null)
                listUsedContext.Add(new UsedContext(loaded.GetContext(), true));
        }

        protected internal virtual void DeleteByRemoveCommandInTransact(ChEntity entity, ref List<UsedContext> listUsedContext)
        {
            entity.RemoveCommandExecuteInTransact(ref listUsedContext);
        }

        #endregion
    }
}
