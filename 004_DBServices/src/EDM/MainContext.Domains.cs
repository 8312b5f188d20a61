/*
 * Gives the context typed entity sets for the convention, hours-journal and document-management
 * tables, plus one insert method per set. Each property creates its ObjectSet with CreateObjectSet
 * on first read and caches it in the matching field, so later reads return the same object. The
 * AddTo methods bypass those properties and call AddObject with the same set name, which puts the
 * entity into the Added state. Nothing reaches the database until SaveChanges. Every name string
 * must match a set name in the entity container.
 */
namespace DBServices.EDM
{
    using System.Data.Objects;

    public partial class MainContext
    {
        /// <summary>
        /// Caches for the properties below; each stays null until its property is first read.
        /// </summary>
        private ObjectSet<ch_Convention> _ch_Conventions;
        private ObjectSet<ch_ConventionUsedRecord> _ch_ConventionUsedRecords;
        private ObjectSet<ch_HoursJournalRecord> _ch_HoursJournalRecords;
        private ObjectSet<dms_Document> _dms_Documents;
        private ObjectSet<dms_DocumentTitle> _dms_DocumentTitles;
        private ObjectSet<dms_File> _dms_Files;
        private ObjectSet<dms_FileInfo> _dms_FileInfos;
        private ObjectSet<dms_Partition> _dms_Partitions;
        private ObjectSet<dms_smsChangeDocument> _dms_smsChangeDocuments;
        private ObjectSet<dms_smsDocument> _dms_smsDocuments;
        private ObjectSet<dms_smsDocument_File> _dms_smsDocument_Files;
        private ObjectSet<dms_smsPartition> _dms_smsPartitions;
        private ObjectSet<dms_Document_File> _dms_Document_Files;
        private ObjectSet<dms_DocumentTitle_File> _dms_DocumentTitle_Files;
        private ObjectSet<dms_FileDataExportInfo> _dms_FileDataExportInfos;
        private ObjectSet<dms_smsDocument_Ship_NotVisible> _dms_smsDocument_Ship_NotVisibles;
        /// <summary>
        /// The first eight sets are internal, so only code in this assembly can query them, while
        /// their AddTo methods below are public.
        /// </summary>
        internal ObjectSet<ch_Convention> ch_Conventions
        {
            // When the field is set, ?? returns it; when it is null, the assignment stores the new
            // set and yields it. CreateObjectSet therefore runs once per context instance for this
            // set.
            get { return _ch_Conventions  ?? (_ch_Conventions = CreateObjectSet<ch_Convention>("ch_Conventions")); }
        }

        internal ObjectSet<ch_ConventionUsedRecord> ch_ConventionUsedRecords
        {
            get { return _ch_ConventionUsedRecords  ?? (_ch_ConventionUsedRecords = CreateObjectSet<ch_ConventionUsedRecord>("ch_ConventionUsedRecords")); }
        }

        internal ObjectSet<ch_HoursJournalRecord> ch_HoursJournalRecords
        {
            get { return _ch_HoursJournalRecords  ?? (_ch_HoursJournalRecords = CreateObjectSet<ch_HoursJournalRecord>("ch_HoursJournalRecords")); }
        }

        internal ObjectSet<dms_Document> dms_Documents
        {
            get { return _dms_Documents  ?? (_dms_Documents = CreateObjectSet<dms_Document>("dms_Documents")); }
        }

        internal ObjectSet<dms_DocumentTitle> dms_DocumentTitles
        {
            get { return _dms_DocumentTitles  ?? (_dms_DocumentTitles = CreateObjectSet<dms_DocumentTitle>("dms_DocumentTitles")); }
        }

        internal ObjectSet<dms_File> dms_Files
        {
            get { return _dms_Files  ?? (_dms_Files = CreateObjectSet<dms_File>("dms_Files")); }
        }

        internal ObjectSet<dms_FileInfo> dms_FileInfos
        {
            get { return _dms_FileInfos  ?? (_dms_FileInfos = CreateObjectSet<dms_FileInfo>("dms_FileInfos")); }
        }

        internal ObjectSet<dms_Partition> dms_Partitions
        {
            get { return _dms_Partitions  ?? (_dms_Partitions = CreateObjectSet<dms_Partition>("dms_Partitions")); }
        }

        /// <summary>
        /// From here on the sets are public and can be queried from outside the assembly.
        /// </summary>
        public ObjectSet<dms_smsChangeDocument> dms_smsChangeDocuments
        {
            get { return _dms_smsChangeDocuments  ?? (_dms_smsChangeDocuments = CreateObjectSet<dms_smsChangeDocument>("dms_smsChangeDocuments")); }
        }

        public ObjectSet<dms_smsDocument> dms_smsDocuments
        {
            get { return _dms_smsDocuments  ?? (_dms_smsDocuments = CreateObjectSet<dms_smsDocument>("dms_smsDocuments")); }
        }

        public ObjectSet<dms_smsDocument_File> dms_smsDocument_Files
        {
            get { return _dms_smsDocument_Files  ?? (_dms_smsDocument_Files = CreateObjectSet<dms_smsDocument_File>("dms_smsDocument_Files")); }
        }

        public ObjectSet<dms_smsPartition> dms_smsPartitions
        {
            get { return _dms_smsPartitions  ?? (_dms_smsPartitions = CreateObjectSet<dms_smsPartition>("dms_smsPartitions")); }
        }

        public ObjectSet<dms_Document_File> dms_Document_Files
        {
            get { return _dms_Document_Files  ?? (_dms_Document_Files = CreateObjectSet<dms_Document_File>("dms_Document_Files")); }
        }

        public ObjectSet<dms_DocumentTitle_File> dms_DocumentTitle_Files
        {
            get { return _dms_DocumentTitle_Files  ?? (_dms_DocumentTitle_Files = CreateObjectSet<dms_DocumentTitle_File>("dms_DocumentTitle_Files")); }
        }

        public ObjectSet<dms_FileDataExportInfo> dms_FileDataExportInfos
        {
            get { return _dms_FileDataExportInfos  ?? (_dms_FileDataExportInfos = CreateObjectSet<dms_FileDataExportInfo>("dms_FileDataExportInfos")); }
        }

        public ObjectSet<dms_smsDocument_Ship_NotVisible> dms_smsDocument_Ship_NotVisibles
        {
            get { return _dms_smsDocument_Ship_NotVisibles  ?? (_dms_smsDocument_Ship_NotVisibles = CreateObjectSet<dms_smsDocument_Ship_NotVisible>("dms_smsDocument_Ship_NotVisibles")); }
        }

        /// <summary>
        /// Adds through the set name rather than the ch_Conventions property, so calling it does
        /// not create the cached ObjectSet.
        /// </summary>
        public void AddToch_Conventions(ch_Convention ch_Convention)
        {
            base.AddObject("ch_Conventions", ch_Convention);
        }

        public void AddToch_ConventionUsedRecords(ch_ConventionUsedRecord ch_ConventionUsedRecord)
        {
            base.AddObject("ch_ConventionUsedRecords", ch_ConventionUsedRecord);
        }

        public void AddToch_HoursJournalRecords(ch_HoursJournalRecord ch_HoursJournalRecord)
        {
            base.AddObject("ch_HoursJournalRecords", ch_HoursJournalRecord);
        }

        /// <summary>
        /// AddObject also brings related objects that the context does not yet track into the Added
        /// state with this entity.
        /// </summary>
        public void AddTodms_Documents(dms_Document dms_Document)
        {
            base.AddObject("dms_Documents", dms_Document);
        }

        public void AddTodms_DocumentTitles(dms_DocumentTitle dms_DocumentTitle)
        {
            base.AddObject("dms_DocumentTitles", dms_DocumentTitle);
        }

        public void AddTodms_Files(dms_File dms_File)
        {
            base.AddObject("dms_Files", dms_File);
        }

        public void AddTodms_FileInfos(dms_FileInfo dms_FileInfo)
        {
            base.AddObject("dms_FileInfos", dms_FileInfo);
        }

        public void AddTodms_Partitions(dms_Partition dms_Partition)
        {
            base.AddObject("dms_Partitions", dms_Partition);
        }

        public void AddTodms_smsChangeDocuments(dms_smsChangeDocument dms_smsChangeDocument)
        {
            base.AddObject("dms_smsChangeDocuments", dms_smsChangeDocument);
        }

        public void AddTodms_smsDocuments(dms_smsDocument dms_smsDocument)
        {
            base.AddObject("dms_smsDocuments", dms_smsDocument);
        }

        public void AddTodms_smsDocument_Files(dms_smsDocument_File dms_smsDocument_File)
        {
            base.AddObject("dms_smsDocument_Files", dms_smsDocument_File);
        }

        public void AddTodms_smsPartitions(dms_smsPartition dms_smsPartition)
        {
            base.AddObject("dms_smsPartitions", dms_smsPartition);
        }

        public void AddTodms_Document_Files(dms_Document_File dms_Document_File)
        {
            base.AddObject("dms_Document_Files", dms_Document_File);
        }

        public void AddTodms_DocumentTitle_Files(dms_DocumentTitle_File dms_DocumentTitle_File)
        {
            base.AddObject("dms_DocumentTitle_Files", dms_DocumentTitle_File);
        }

        public void AddTodms_FileDataExportInfos(dms_FileDataExportInfo dms_FileDataExportInfo)
        {
            base.AddObject("dms_FileDataExportInfos", dms_FileDataExportInfo);
        }

        public void AddTodms_smsDocument_Ship_NotVisibles(dms_smsDocument_Ship_NotVisible dms_smsDocument_Ship_NotVisible)
        {
            // As with every AddTo method, the string must name the set exactly; a mismatch fails
            // at run time, not at compile time.
            base.AddObject("dms_smsDocument_Ship_NotVisibles", dms_smsDocument_Ship_NotVisible);
        }
    }
}
