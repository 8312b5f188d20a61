/*
 * Picks the export or import journal implementation from a JournalType. The constructor creates a
 * fresh ExportInfo or ImportInfo and exposes it through Journal. The static GetRecords passes the
 * project and date range to the matching class's own GetRecords. Any other type yields null in
 * both places.
 */
using System;
using BaseLib;
using System.Collections.ObjectModel;

namespace DBServices
{
    public class ExImJournalManager
    {
        private IExImJournal _journal;
        public IExImJournal Journal
        {
            get { return _journal; }
        }

        private JournalType _type;
        public JournalType Type
        {
            get { return _type; }
        }

        private CommonProgrammInfo.ProjectName _project;

        public ExImJournalManager(JournalType type, CommonProgrammInfo.ProjectName project)
        {
            _type = type;
            _project = project;

            switch (_type)
            {
                case JournalType.Export:
                    _journal = new ExportInfo();
                    break;
                case JournalType.Import:
                    _journal = new ImportInfo();
                    break;
                // Any JournalType other than Export or Import leaves Journal null, so callers have
                // to check it before use.
                default:
                    _journal = null;
                    break;
            }
        }

        public static ObservableCollection<IExImJournal> GetRecords(JournalType type, CommonProgrammInfo.ProjectName project, DateTime dateFrom, DateTime dateTo)
        {
            switch (type)
            {
                case JournalType.Export:
                    return ExportInfo.GetRecords(project, dateFrom, dateTo);
                case JournalType.Import:
                    return ImportInfo.GetRecords(project, dateFrom, dateTo);
                default:
                    return null;
            }
        }
    }
}
