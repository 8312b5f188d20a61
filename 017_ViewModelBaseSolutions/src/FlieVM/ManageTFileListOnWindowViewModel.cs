/*
 * Abstract window form of the file list editor that stores changes at once. It adds a window title
 * in FormName and a close request in IsCloseView. Loading and storing files stay with the subclass
 * through the base class's abstract members.
 */
using FileSystemWorker;
using Microsoft.Practices.Prism.Commands;
using ViewModelBaseSolutions.UIEntityHelper;

namespace ViewModelBaseSolutions.FlieVM
{
    /// <summary>
    /// Окно управления списком файлов.
    /// </summary>
    public abstract class ManageTFileListOnWindowViewModel<T> : ManageTFileListViewModel<T>
        where T : NotificationObjectWithDataErrorInfo, IFile, new()
    {
        private bool _IsCloseView;
        private string _FormName;

        /// <summary>
        /// Заголовок окна
        /// </summary>
        public string FormName
        {
            get { return _FormName; }
            set
            {
                _FormName = value;
                // Both setters raise their change on every set, even when the value is the same.
                RaisePropertyChanged(() => FormName);
            }
        }

        public bool IsCloseView
        {
            get { return _IsCloseView; }
            set
            {
                _IsCloseView = value;
                RaisePropertyChanged(() => IsCloseView);
            }
        }

        public DelegateCommand CloseCommand { get; private set; }

        protected ManageTFileListOnWindowViewModel()
        {
            // Only sets IsCloseView; the view listening to it must close the window.
            CloseCommand = new DelegateCommand(() => IsCloseView = true);
        }
    }
}
