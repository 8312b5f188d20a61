using System;
using System.ComponentModel;
using BaseLib;

namespace Shared.Managers
{
    /// <summary>
    /// Runs a long operation in the background and, back on the caller's thread, reports whether
    /// it succeeded: the operation's true result leads to onSuccess; false or an error (which is
    /// logged) to onFailure.
    /// </summary>
    public class BaseBackgroundWorker
    {
        private readonly BackgroundWorker _worker = new BackgroundWorker();

        public BaseBackgroundWorker(Func<DoWorkEventArgs, bool> operation, Action onSuccess, Action onFailure)
        {
            _worker.DoWork += (sender, e) => e.Result = operation(e);
            _worker.RunWorkerCompleted += (sender, e) =>
            {
                if (e.Error != null)
                    AppManager.WriteLog(e.Error, "Error in a background operation");
                bool isSuccess = e.Error == null && !e.Cancelled && (bool)e.Result;
                Action report = isSuccess ? onSuccess : onFailure;
                if (report != null)
                    report();
            };
        }

        public bool IsBusy()
        {
            return _worker.IsBusy;
        }

        public void RunLongOperation_Async()
        {
            _worker.RunWorkerAsync();
        }
    }
}
