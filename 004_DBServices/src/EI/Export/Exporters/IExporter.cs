/*
 * Generic base for paged export of changing entities. LoadNext drives each round: it stops once
 * the paginator reports the end, pulls a page through the derived GetDataForExport, registers its
 * size with the paginator, then passes each entity's change-info records to the shared collector.
 * Derived classes decide what to load and which records each entity yields.
 */
using System.Collections.Generic;
using DBServices.UsualEntity;
using System;

namespace DBServices.EI.Export.Exporters
{
    public abstract class IExporter<ChEntity> where ChEntity : IChangingEntity
    {
        protected EIArgs _Args { get; private set; }
        internal ExportPagenator _Pagenator { get; private set; }
        /// <summary>
        /// The collector is passed in from outside, so several exporters can feed the same one.
        /// </summary>
        internal ExportChangeInfoCollector _ChangeInfoCollector;

        internal IExporter(EIArgs args, int partCount, ExportChangeInfoCollector changeInfoCollector)
        {
            _Args = args;
            _Pagenator = new ExportPagenator(partCount);
            _ChangeInfoCollector = changeInfoCollector;
        }

        /// <summary>
        /// Метод проверки того, есть ли данные для конкретного корпуса для экспорта
        /// </summary>
        public abstract bool IsDataForExportExisted();

        /// <summary>
        /// Метод загрузки данных для экспорта
        /// </summary>
        internal abstract List<ChEntity> GetDataForExport();

        /// <summary>
        /// Метод подсчета сведений о статистике экспорта сущности в пакет
        /// </summary>
        /// <param name="exportedEntity">UsualEntity-класс экспортированной сущности</param>
        internal abstract List<ChangeInfoRecord> CollectChangeInfoOfExportedEntity(ChEntity exportedEntity);

        #region Члены IExporter

        /// <summary>
        /// Returns null both at the end and for a null or empty page; an empty page is still
        /// registered with a count of 0, so whether paging ends after it is left to
        /// ExportPagenator.
        /// </summary>
        public List<ChEntity> LoadNext()
        {
            if (_Pagenator.IsEnd) return null;

            var result = GetDataForExport();
            if (result != null)
            {
                _Pagenator.RegisterExportedRecords(result.Count);
                CollectChangeInfo(result);
            }
            return result == null || result.Count <= 0 ? null : result;
        }

        #endregion

        /// <summary>
        /// Virtual so file exporters can route records elsewhere; an entity whose record list is
        /// null adds nothing.
        /// </summary>
        protected virtual void CollectChangeInfo(List<ChEntity> exportResultEntityList)
        {
            foreach (ChEntity exportedEntity in exportResultEntityList)
            {
                List<ChangeInfoRecord> recordList = CollectChangeInfoOfExportedEntity(exportedEntity);
                if (recordList != null) _ChangeInfoCollector.Collect(recordList);
            }
        }
    }
}
