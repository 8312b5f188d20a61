/*
 * Wraps one stored per-step row of a package load, holding how many records the step has in the
 * package and how many of them were processed. The row object lives in the base class's
 * _entityObj, and the typed _entity property casts it back for every getter and setter. The public
 * constructor creates a fresh row, while the internal ones wrap a row already read from the store.
 * GetForPackage reads all rows of one package in step order and wraps each with the context it
 * came from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBServices.EDM;

namespace DBServices.UsualEntity
{
    /// <summary>
    /// Статистика шага загрузки пакета: сколько записей шага в пакете и сколько из них обработано.
    /// </summary>
    public class ExportImportStepStatistic : C_Entity
    {
        internal static string EntitySetName { get { return "C_ExportImportStepStatistics"; } }
        internal static string EntityName { get { return "C_ExportImportStepStatistic"; } }

        private C_ExportImportStepStatistic _entity
        {
            // The cast assumes _entityObj holds a C_ExportImportStepStatistic; any other object
            // there makes every property throw InvalidCastException.
            get { return (C_ExportImportStepStatistic)_entityObj; }
            set { _entityObj = value; }
        }

        public override int Id
        {
            get { return _entity.Id; }
            set { _entity.Id = value; }
        }

        public int IdExportImportInfo
        {
            get { return _entity.IdExportImportInfo; }
            set { _entity.IdExportImportInfo = value; }
        }

        /// <summary>Номер шага загрузки</summary>
        public int Step
        {
            get { return _entity.Step; }
            set { _entity.Step = value; RaisePropertyChanged(() => Step); }
        }

        public int NumberInPackage
        {
            get { return _entity.NumberInPackage; }
            set { _entity.NumberInPackage = value; RaisePropertyChanged(() => NumberInPackage); }
        }

        /// <summary>Null until the step has started</summary>
        public int? NumberProcessed
        {
            get { return _entity.NumberProcessed; }
            set { _entity.NumberProcessed = value; RaisePropertyChanged(() => NumberProcessed); }
        }

        /// <summary>
        /// Only this constructor creates a new store object; the internal ones adopt the one passed
        /// in.
        /// </summary>
        public ExportImportStepStatistic() : base(EntitySetName) { _entity = new C_ExportImportStepStatistic(); }
        internal ExportImportStepStatistic(C_ExportImportStepStatistic entity) : base(EntitySetName, entity) { }
        internal ExportImportStepStatistic(C_ExportImportStepStatistic entity, C_Context context) : base(EntitySetName, entity, context, true) { }

        internal override C_Entity GetNewC_EntityObject()
        {
            return new ExportImportStepStatistic();
        }

        /// <summary>
        /// Returns an empty list when the package has no step rows; the context is not disposed
        /// here, so the caller keeps ownership of it.
        /// </summary>
        internal static List<ExportImportStepStatistic> GetForPackage(int idExportImportInfo, C_Context context)
        {
            // ToList runs the store query before Select, so the wrappers are built in memory
            // rather than translated into the query; the second ToList then fixes the list in step
            // order, e.g. steps 3, 1, 2 come back as 1, 2, 3.
            return context.C_ExportImportStepStatistics.Where(item => item.IdExportImportInfo == idExportImportInfo)
                .OrderBy(item => item.Step).ToList()
                .Select(item => new ExportImportStepStatistic(item, context)).ToList();
        }
    }
}
