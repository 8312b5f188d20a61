using System.Collections.Generic;
using System.Windows.Data;
using FileSystemWorker;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace ViewModelBaseSolutions.FlieVM
{
    /// <summary>
    /// Список файлов: просмотр (открытие) и сохранение выбранного файла на диск.
    /// </summary>
    public class TFileListViewModel<T> : NotificationObject
        where T : class, IFile
    {
        private ListCollectionView _FileList;

        public ListCollectionView FileList
        {
            get { return _FileList; }
            private set
            {
                _FileList = value;
                RaisePropertyChanged(() => FileList);
                RaisePropertyChanged(() => CurrentFile);
            }
        }

        public T CurrentFile
        {
            get { return FileList != null ? FileList.CurrentItem as T : null; }
        }

        public DelegateCommand OpenFileCommand { get; private set; }
        public DelegateCommand DownloadFileCommand { get; private set; }

        public TFileListViewModel()
        {
            OpenFileCommand = new DelegateCommand(() => new FileDownloader(CurrentFile).OpenFile(), () => CurrentFile != null);
            DownloadFileCommand = new DelegateCommand(() => new FileDownloader(CurrentFile).DownloadFile(), () => CurrentFile != null);
        }

        /// <summary>
        /// Shows the files (none for null) with selectFile, when given, as the current one.
        /// </summary>
        public void FileList_Initialize(List<T> files, T selectFile = null)
        {
            FileList = new ListCollectionView(files ?? new List<T>());
            if (selectFile != null)
                FileList.MoveCurrentTo(selectFile);
            FileList.CurrentChanged += (sender, e) => OnCurrentFileChanged();
            OnCurrentFileChanged();
        }

        protected virtual void OnCurrentFileChanged()
        {
            RaisePropertyChanged(() => CurrentFile);
            OpenFileCommand.RaiseCanExecuteChanged();
            DownloadFileCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Lets the user choose a disk file and reads it into file; returns the chosen path, or
        /// null when nothing was read. Without a size limit the uploader's own one applies.
        /// </summary>
        protected static string SelectAndUploadFile(IFile file, long? maxLengthFileToUpload)
        {
            FileUploader uploader = maxLengthFileToUpload.HasValue ? new FileUploader(file, maxLengthFileToUpload.Value) : new FileUploader(file);
            return uploader.ShowDialogAndUploadSelectFile();
        }
    }
}
