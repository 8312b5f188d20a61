namespace Shared
{
    /// <summary>
    /// Settings the modules share: the default period of a report and the size of a page of a
    /// paged list.
    /// </summary>
    public static class ModuleSettings
    {
        /// <summary>
        /// A report opens on the last month: IReportDataForPeriod sets its period back by this
        /// many months from today.
        /// </summary>
        public static int ReportPeriodMounth
        {
            get { return 1; }
        }

        /// <summary>
        /// A history (of requisitions, of a store item) opens on the last six months, as the
        /// exchange journal does.
        /// </summary>
        public static int HistoryPeriodMounth
        {
            get { return 6; }
        }

        /// <summary>
        /// The largest size in bytes of the files attached to a requisition at one upload (5 MB):
        /// requisitions travel between ship and company in the exchange packages.
        /// </summary>
        public static long MaxLengthFileToUploadForRequisition
        {
            get { return 5L * 1024 * 1024; }
        }

        /// <summary>
        /// The number of records a paged list shows on one page until the user picks another size.
        /// </summary>
        public static int RecordsCountOnPageByDefault
        {
            get { return 50; }
        }
    }
}
