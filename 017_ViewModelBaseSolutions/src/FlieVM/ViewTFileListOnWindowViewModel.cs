/*
 * Shows a file list in its own window with a title and a close request. CloseCommand sets
 * IsCloseView, which raises its change notification. The base FileList_Initialize fills the list
 * and sets up CurrentFile and the open and download commands.
 */
using System.Collections.Generic;
using FileSystemWorker;
using Microsoft.Practices.Prism.Commands;

namespace ViewModelBaseSolutions.FlieVM
{
    /// <summary>
    /// Окно просмотра списка файлов.
    /// </summary>
    public class ViewTFileListOnWindowViewModel<T> : TFileListViewModel<T>
        where T : class, IFile
    {
        private bool _IsCloseView;

        /// <summary>
        /// Заголовок окна
        /// </summary>
        public string FormName { get; private set; }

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

        /// <param name="formName">null - общий заголовок "Файлы"</param>
        public ViewTFileListOnWindowViewModel(List<T> files, string formName = null)
        {
            // Without a given name, the shared resource text is the title.
            FormName = formName ?? Resources.Properties.Resources.txtFiles;
            // Only ever sets the flag to true; nothing in this class sets it back to false.
            CloseCommand = new DelegateCommand(() => IsCloseView = true);
            FileList_Initialize(files);
        }
    }
}
