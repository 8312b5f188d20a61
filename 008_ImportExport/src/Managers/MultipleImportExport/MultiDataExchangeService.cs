using System.ComponentModel;

namespace ImportExport.Managers.MultipleImportExport
{
    /// <summary>
    /// Пакетная обработка (несколько пакетов): packages are taken one after another; each is
    /// loaded, then executed. A package that fails to load or to execute counts as processed and
    /// failed, and the run goes on with the next one.
    /// </summary>
    public abstract class MultiDataExchangeService
    {
        /// <summary>
        /// Fast execution skips what is only needed to show a package to the user (its statistic).
        /// </summary>
        public bool FastExecuting { get; protected set; }

        /// <summary>
        /// Number of packages in the run
        /// </summary>
        public int AllNumber { get; protected set; }

        /// <summary>
        /// Number of packages handled so far, failed ones included; it is also the index of the
        /// current package.
        /// </summary>
        public int ProccessedNumber { get; private set; }

        /// <summary>
        /// Number of packages that failed to load or to execute
        /// </summary>
        public int FailedProccessingNumber { get; private set; }

        public bool HasNext { get { return ProccessedNumber < AllNumber; } }

        /// <summary>
        /// Path of the current package file, null while it is unknown.
        /// </summary>
        public abstract string PackagePath { get; }

        /// <summary>
        /// Prepares the current package; false when it cannot be processed.
        /// </summary>
        protected abstract bool LoadPackage();

        /// <summary>
        /// Executes the loaded current package; true on success.
        /// </summary>
        protected abstract bool ExecuteForSingle();

        /// <summary>
        /// Called after the current package was executed successfully, before the next one is
        /// taken.
        /// </summary>
        internal virtual void OnSuccessfullExecuteSingle()
        {
        }

        internal bool LoadCurrent()
        {
            if (LoadPackage())
                return true;
            Failed();
            return false;
        }

        internal bool ExecuteCurrent()
        {
            if (!ExecuteForSingle())
            {
                Failed();
                return false;
            }
            OnSuccessfullExecuteSingle();
            ProccessedNumber++;
            return true;
        }

        private void Failed()
        {
            FailedProccessingNumber++;
            ProccessedNumber++;
        }

        /// <summary>
        /// Processes every remaining package without showing anything. bg may be null; a cancel
        /// request stops the run before the next package and sets e.Cancel.
        /// </summary>
        public void FastExecute(BackgroundWorker bg, DoWorkEventArgs e)
        {
            while (HasNext)
            {
                if (bg != null && bg.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                if (LoadCurrent())
                    ExecuteCurrent();
            }
        }
    }
}
