/*
 * Runs the service's packages in a BackgroundWorker loop that calls LoadCurrent and then
 * ExecuteCurrent for each one, and reports every stage as a progress code. The progress handler
 * runs on the window's thread: it updates the statistic text, calls the subclass hook for a failed
 * package and refreshes the header and path. When the loop ends, a single message reports a
 * cancelled run, a fully successful run or one with failures, and then the window closes. Stopping
 * sets a flag and asks the worker to cancel, and the loop checks for that only between packages.
 */
using System.ComponentModel;
using System.Windows;
using ImportExport.Managers.MultipleImportExport;
using Microsoft.Practices.Prism.Commands;
using UIMessager.Services.Message;
using ViewModelBaseSolutions;

namespace ImportExport.ViewModels.MultipleIE
{
    /// <summary>
    /// Window of a multiple export or import: the service's packages are processed one after
    /// another in the background, the window shows the current one, and the user may stop the
    /// run between two packages. Subclasses give the texts and what happens on a failed package.
    /// </summary>
    public abstract class MultipleDataExchangeProccessingViewModel<T> : WindowViewModel
        where T : MultiDataExchangeService, new()
    {
        #region Fields

        /// <summary>
        /// Created by the constructor through new(), it holds the run's counters and the current
        /// package that the bound properties read.
        /// </summary>
        protected readonly T _Service;
        private readonly bool _FastExecuting;
        private readonly BackgroundWorker _BackgroundWorker;
        /// <summary>
        /// Set once the user has confirmed stopping; it switches WaitText and keeps the
        /// confirmation from being asked again.
        /// </summary>
        private bool _IsStopping;
        private string _StatisticText;

        /// <summary>
        /// These are passed as the ReportProgress percentage but are codes, not percentages;
        /// BackgroundWorker_ProgressChanged switches on them.
        /// </summary>
        private const int ProgressLoading = 0;
        private const int ProgressLoaded = 1;
        private const int ProgressFailed = 2;

        #endregion

        protected MultipleDataExchangeProccessingViewModel(bool fastExecuting)
        {
            _Service = new T();
            _FastExecuting = fastExecuting;
            CancelCommand = new DelegateCommand(OnCancelCommand);

            _BackgroundWorker = new BackgroundWorker();
            _BackgroundWorker.WorkerReportsProgress = true;
            _BackgroundWorker.WorkerSupportsCancellation = true;
            _BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            _BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            _BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
        }

        #region Properties

        public DelegateCommand CancelCommand { get; private set; }

        public string HeaderText { get { return GetMsg_HeaderText; } }

        public string WaitText { get { return _IsStopping ? GetMsg_WaitStopped() : GetMsg_Wait(); } }

        public string PackagePath { get { return _Service.PackagePath; } }

        /// <summary>
        /// Statistic of the current package; empty in fast execution.
        /// </summary>
        public string StatisticText
        {
            get { return _StatisticText; }
            private set
            {
                _StatisticText = value;
                RaisePropertyChanged(() => StatisticText);
            }
        }

        #endregion

        #region Texts and actions of the subclasses

        protected abstract string GetStatisticString();
        protected abstract string GetMsg_FailedOne { get; }
        protected abstract void OnFailedExecuteSingle();
        protected abstract string GetMsg_EndSuccessfull();
        protected abstract string GetMsg_EndSomeFailed();
        protected abstract string GetMsg_EndCancel();
        protected abstract string GetMsg_QuestionAboutCancel();
        protected abstract string GetMsg_HeaderText { get; }
        protected abstract string GetMsg_WaitStopped();
        protected abstract string GetMsg_Wait();

        #endregion

        #region Processing

        protected void RunStartOperation()
        {
            // A call while the run is already going does nothing, so the loop never runs twice.
            if (!_BackgroundWorker.IsBusy)
                _BackgroundWorker.RunWorkerAsync();
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (_Service.HasNext)
            {
                // The check comes only between packages, so a package that is loading or executing
                // always finishes first.
                if (_BackgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // The statistic is cleared before each package, so a package that fails to load
                // shows no text left from the previous one.
                _BackgroundWorker.ReportProgress(ProgressLoading);
                if (!_Service.LoadCurrent())
                {
                    _BackgroundWorker.ReportProgress(ProgressFailed);
                    // LoadCurrent has already counted the failure and advanced ProccessedNumber,
                    // so continue moves on to the next package and the loop still ends.
                    continue;
                }
                // The statistic is built on the worker thread and passed as UserState; in fast
                // execution an empty string is passed instead.
                _BackgroundWorker.ReportProgress(ProgressLoaded, _FastExecuting ? "" : GetStatisticString());
                if (!_Service.ExecuteCurrent())
                    _BackgroundWorker.ReportProgress(ProgressFailed);
            }
        }

        /// <summary>
        /// Runs on the window's thread, so messages may be shown here.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            switch (e.ProgressPercentage)
            {
                case ProgressLoading:
                    StatisticText = "";
                    break;
                case ProgressLoaded:
                    StatisticText = (string)e.UserState;
                    break;
                case ProgressFailed:
                    OnFailedExecuteSingle();
                    break;
            }
            // ProccessedNumber may have changed which package is current, so both values are read
            // again.
            RaisePropertyChanged(() => HeaderText);
            RaisePropertyChanged(() => PackagePath);
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RaisePropertyChanged(() => HeaderText);
            // A cancelled run shows only the cancel message, even when some packages had already
            // failed.
            if (e.Cancelled)
                MsgInformation.Show(GetMsg_EndCancel());
            else if (_Service.FailedProccessingNumber == 0)
                MsgInformation.Show(GetMsg_EndSuccessfull());
            else
                MsgInformation.Show(GetMsg_EndSomeFailed());
            // Once the worker has finished, WindowViewModel_OnClosingWindow lets this close
            // through.
            CloseView();
        }

        #endregion

        #region Stopping

        /// <summary>
        /// A running process stops after the current package, once the user confirms; the window
        /// closes when it has stopped.
        /// </summary>
        private void OnCancelCommand()
        {
            if (!_BackgroundWorker.IsBusy)
            {
                CloseView();
                return;
            }
            // Any answer other than Yes leaves the run going.
            if (_IsStopping || MsgConfirm.Show(GetMsg_QuestionAboutCancel()) != MessageBoxResult.Yes)
                return;
            _IsStopping = true;
            RaisePropertyChanged(() => WaitText);
            _BackgroundWorker.CancelAsync();
        }

        /// <summary>
        /// The window stays open while packages are processed; closing it asks to stop instead.
        /// </summary>
        protected override bool WindowViewModel_OnClosingWindow()
        {
            if (!_BackgroundWorker.IsBusy)
                return true;
            // Returning false keeps the window open; BackgroundWorker_RunWorkerCompleted closes it
            // once the worker stops.
            OnCancelCommand();
            return false;
        }

        #endregion
    }
}
