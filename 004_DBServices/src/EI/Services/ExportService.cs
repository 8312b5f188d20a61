/*
 * Builds one page of export data from a query, filters and an entity constructor that are all
 * supplied as delegates. GetExportData opens a context, takes the base query, applies the common
 * conditions when UseCommonCondition is set, then the caller's conditions, orders by Id, cuts the
 * page given by the paginator and wraps each row. IsDataForExportExisted applies the same filters
 * without paging and returns only whether any row matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.Export.Exporters;
using DBServices.EDM;
using System.Linq.Expressions;

namespace DBServices.EI.Services
{
    internal class ExportService<ChEntity, IC_Entity> where ChEntity : IChangingLogRecord<IC_Entity>
                                                      where IC_Entity : class, IC_LogRecordWithChangeInfo
    {
        internal delegate System.Linq.IQueryable<IC_Entity> GetIC_EntitiesMethod(MainContext Context);
        internal delegate List<Expression<Func<IC_Entity, bool>>> GetConditionsMethod(EIArgs args);
        internal delegate ChEntity EntityConstructor(IC_Entity c_entity);

        private GetIC_EntitiesMethod _GetEntitiesForExport;
        private GetConditionsMethod _GetConditionsForExport;
        private EntityConstructor _CreateEntity;

        /// <summary>
        /// When false, GetCommonConditionsForExport is skipped and only the delegate conditions
        /// filter the rows.
        /// </summary>
        bool _UseCommonCondition;
        /// <summary>
        /// Указывает, использовать ли общее условие или нет
        /// </summary>
        protected internal bool UseCommonCondition
        {
            get { return _UseCommonCondition; }
            set { _UseCommonCondition = value; }
        }

        public ExportService(bool useCommonCondition, GetIC_EntitiesMethod getDataForExport, GetConditionsMethod getConditionsForExport, EntityConstructor createEntity)
        {
            UseCommonCondition = useCommonCondition;
            _GetEntitiesForExport = getDataForExport;
            _GetConditionsForExport = getConditionsForExport;
            _CreateEntity = createEntity;
        }

        public System.Collections.Generic.List<ChEntity> GetExportData(EIArgs args, ExportPagenator pagenator)
        {
            System.Collections.Generic.List<ChEntity> resList = new List<ChEntity>();
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                IQueryable<IC_Entity> c_entities = _GetEntitiesForExport(context);
                if (UseCommonCondition)
                {
                    // A null list from an override is skipped rather than treated as an error;
                    // each predicate becomes another Where, so all of them must hold.
                    List<Expression<Func<IC_Entity, bool>>> commonConditions = GetCommonConditionsForExport(args);
                    if (commonConditions != null)
                    {
                        foreach (Expression<Func<IC_Entity, bool>> cond in commonConditions)
                        {
                            c_entities = c_entities.Where(cond);
                        }
                    }
                }

                List<Expression<Func<IC_Entity, bool>>> conditions = _GetConditionsForExport(args);
                if (conditions != null)
                {
                    foreach (Expression<Func<IC_Entity, bool>> cond in conditions)
                    {
                        c_entities = c_entities.Where(cond);
                    }
                }

                // Ordering by Id gives Skip a stable order across pages. With
                // RecordsAlreadyExportedCount = 200 and RecordsPartCount = 100, the page holds the
                // 201st to 300th matching rows by Id.
                c_entities = c_entities.OrderBy(item => item.Id).Skip(pagenator.RecordsAlreadyExportedCount).Take(pagenator.RecordsPartCount);
                // Rows are read and wrapped inside the using block, since the query runs only here
                // and needs the open context.
                foreach (IC_Entity c_entity in c_entities)
                    resList.Add(_CreateEntity(c_entity));
            }
            return resList;
        }

        public bool IsDataForExportExisted(EIArgs args)
        {
            using (MainContext context = MainEntity.CreateCurrentContext())
            {
                IQueryable<IC_Entity> c_entities = _GetEntitiesForExport(context);
                if (UseCommonCondition)
                {
                    List<Expression<Func<IC_Entity, bool>>> commonConditions = GetCommonConditionsForExport(args);
                    if (commonConditions != null)
                    {
                        foreach (Expression<Func<IC_Entity, bool>> cond in commonConditions)
                        {
                            c_entities = c_entities.Where(cond);
                        }
                    }
                }

                // This repeats the filtering from GetExportData, so any change to the conditions
                // there must be made here too or the existence check will disagree with the
                // export.
                List<Expression<Func<IC_Entity, bool>>> conditions = _GetConditionsForExport(args);
                if (conditions != null)
                {
                    foreach (Expression<Func<IC_Entity, bool>> cond in conditions)
                    {
                        c_entities = c_entities.Where(cond);
                    }
                }
                return c_entities.Any();
            }
        }

        /// <summary>
        /// Возвращает общие условия для выборки из таблицы C_... при формировании пакетов для импорта/экспорта
        /// </summary>
        /// <param name="args">Параметры формирования пакета</param>
        protected internal virtual List<Expression<Func<IC_Entity, bool>>> GetCommonConditionsForExport(EIArgs args)
        {
            // By default a record is exported only if it has a modify date and that date is
            // strictly earlier than the current package date; the method is virtual so subclasses
            // can replace these two predicates.
            return new List<Expression<Func<IC_Entity, bool>>> {
                                        item => (item.C_ChangeInfo.ModifyDate != null),
                                        item => (item.C_ChangeInfo.ModifyDate < args.CurrentPackageDate)
                                    };
        }
    }
}
