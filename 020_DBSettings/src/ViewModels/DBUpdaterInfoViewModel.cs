/*
 * Every property reads Analyzer.DBUpdaterInfo afresh instead of keeping a copy, so the view shows
 * whatever the latest analysis stored. The command passes null for all three callbacks, so the
 * analysis runs at once, with no exchange check and no clearing of settings.
 */
using System;
using BaseLib;
using DBServices;
using DBSettings.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace DBSettings.ViewModels
{
    /// <summary>
    /// The database's state and updating record as the last analysis found them, for the main
    /// window; UpdateDBCommand analyses the database again, updating it when it is behind.
    /// </summary>
    public class DBUpdaterInfoViewModel : NotificationObject
    {
        public DelegateCommand UpdateDBCommand { get; private set; }

        private IDBUpdatedState DBUpdatedState
        {
            get { return Analyzer.DBUpdaterInfo == null ? null : Analyzer.DBUpdaterInfo.DBUpdatedState; }
        }

        /// <summary>
        /// None both before any analysis and when the database could not be read, since
        /// DBUpdatedState is then null.
        /// </summary>
        public DBStates DBState { get { return DBUpdatedState == null ? DBStates.None : DBUpdatedState.DBState; } }
        public int? DBVersion { get { return DBUpdatedState == null ? (int?)null : DBUpdatedState.DBVersion; } }
        public ProgramVersion ProgramVersion { get { return DBUpdatedState == null ? null : DBUpdatedState.ProgramVersion; } }
        public DateTime? DBUpdatesDate { get { return DBUpdatedState == null ? null : DBUpdatedState.DBUpdatesDate; } }

        public DBUpdaterInfoViewModel()
        {
            UpdateDBCommand = new DelegateCommand(() => Analyzer.AnalyzeAll(null, null, null));
            // Analyze raises this after each analysis, once DBUpdaterInfo already holds the new
            // state.
            Analyzer.DBUpdaterInfoChanged += OnDBUpdaterInfoChanged;
        }

        private void OnDBUpdaterInfoChanged()
        {
            // All four are raised because each derives from the one DBUpdaterInfo that was just
            // replaced.
            RaisePropertyChanged(() => DBState);
            RaisePropertyChanged(() => DBVersion);
            RaisePropertyChanged(() => ProgramVersion);
            RaisePropertyChanged(() => DBUpdatesDate);
        }
    }
}
