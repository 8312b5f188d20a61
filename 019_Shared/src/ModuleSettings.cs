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
        /// The number of records a paged list shows on one page until the user picks another size.
        /// </summary>
        public static int RecordsCountOnPageByDefault
        {
            get { return 50; }
        }
    }
}
