using System;
using System.ComponentModel;
using UIMessager.Services.Message;

namespace ReportsHelper.ReportsFormType
{
    /// <summary>
    /// Loads a report's data on a background worker that can be stopped. The load function checks
    /// IsContinueLoadData between its steps and returns false when it failed; a new LoadData while
    /// one runs stops it and starts again.
    /// </summary>
    public class LoadingReportDataViewModel
    {
        readonly Func<DoWorkEventArgs, bool> _load;
        readonly BackgroundWorker _worker = new BackgroundWorker { WorkerSupportsCancellation = true };
        bool _loadAgain;

        public LoadingReportDataViewModel(Func<DoWorkEventArgs, bool> load)
        {
            _load = load;
            _worker.DoWork += (s, e) => e.Result = _load(e);
            _worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }

        public void LoadData()
        {
            if (_worker.IsBusy)
            {
                _loadAgain = true;
                _worker.CancelAsync();
            }
            else
                _worker.RunWorkerAsync();
        }

        public bool IsContinueLoadData(DoWorkEventArgs e)
        {
            if (_worker.CancellationPending)
                e.Cancel = true;
            return !e.Cancel;
        }

        public void StopLoadingData()
        {
            _loadAgain = false;
            if (_worker.IsBusy)
                _worker.CancelAsync();
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_loadAgain)
            {
                _loadAgain = false;
                _worker.RunWorkerAsync();
            }
            else if (!e.Cancelled && (e.Error != null || !(bool)e.Result))
                new UserMsg().Show(MsgError.BaseType.Load, e.Error, e.Error != null);
        }
    }
}
