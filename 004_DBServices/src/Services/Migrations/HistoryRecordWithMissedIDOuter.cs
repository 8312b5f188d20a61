namespace DBServices.Services.Migrations
{
    /// <summary>
    /// A job history record imported without its outer id: a record that came in a package as the
    /// record after a postponed one. Records after it in its chain hang on
    /// JobHistoryRecordAfterPostponed.
    /// </summary>
    public class HistoryRecordWithMissedIDOuter
    {
        public int Id { get; set; }
        public int? IDOuter { get; set; }
        public int IdPackageLastImport { get; set; }
        public int? IdJobHistoryRecordPreviousPostponed { get; set; }
        public HistoryRecordWithMissedIDOuter JobHistoryRecordAfterPostponed { get; set; }
    }
}
