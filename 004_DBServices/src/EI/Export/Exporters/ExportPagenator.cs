namespace DBServices.EI.Export.Exporters
{
    /// <summary>
    /// Класс для реализации необходимой пагинации отбираемых данных.
    /// </summary>
    class ExportPagenator
    {
        /// <summary>
        /// Количество записей в партии.
        /// </summary>
        public int RecordsPartCount { get; private set; }
        /// <summary>
        /// Колличество записей, выбранных для партий до текущей операции извлечения.
        /// </summary>
        public int RecordsAlreadyExportedCount { get; private set; }
        /// <summary>
        /// Выявлено ли, что текущая выборка является последней.
        /// </summary>
        public bool IsEnd { get; private set; }

        public ExportPagenator(int recordsPartCount)
        {
            RecordsPartCount = recordsPartCount;
        }

        public void RegisterExportedRecords(int exportedRecordsCount)
        {
            int recordsExportedCount = RecordsAlreadyExportedCount + exportedRecordsCount;
            // A batch smaller than the page size marks the end. For example, with a page size of
            // 100, a previous count of 200 and 37 new records, 237 < 300 gives IsEnd = true. A
            // full batch of exactly 100 leaves IsEnd false, so one more empty fetch is needed.
            IsEnd = recordsExportedCount < (RecordsAlreadyExportedCount + RecordsPartCount);
            RecordsAlreadyExportedCount = recordsExportedCount;
        }
    }
}
