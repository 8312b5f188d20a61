/*
 * Edits a file list whose changes the subclass stores at once, through five abstract members for
 * loading, adding, editing, deleting and fetching a file to edit. The list is this object itself,
 * and FileListVM returns this. ModifyFileVM edits the description of a file being added or edited,
 * and calls back into its owner to store it. Add fills a new T from disk before opening
 * ModifyFileVM. Delete asks for confirmation first. After a save, the list is reloaded through
 * GetFileList with the saved file selected.
 */
using System.Collections.Generic;
using System.Windows;
using FileSystemWorker;
using Microsoft.Practices.Prism.Commands;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.ModifyVM;
using ViewModelBaseSolutions.UIEntityHelper;

namespace ViewModelBaseSolutions.FlieVM
{
    /// <summary>
    /// Управление списком файлов, которые сохраняются сразу: добавление файла с диска, изменение
    /// его описания и удаление. The subclass loads and stores the files; ModifyFileVM holds the
    /// file being added or edited.
    /// </summary>
    public abstract class ManageTFileListViewModel<T> : TFileListViewModel<T>
        where T : NotificationObjectWithDataErrorInfo, IFile, new()
    {
        private readonly bool _CanAdd;
        private readonly bool _CanEdit;
        private readonly bool _CanDelete;

        /// <summary>
        /// Максимальный размер загружаемого файла (null - ограничение по умолчанию)
        /// </summary>
        public long? MaxLengthFileToUpload { get; private set; }

        /// <summary>
        /// Список файлов (эта модель)
        /// </summary>
        public TFileListViewModel<T> FileListVM { get { return this; } }

        public ModifyFileViewModel ModifyFileVM { get; private set; }

        public DelegateCommand AddFileCommand { get; private set; }
        public DelegateCommand EditFileCommand { get; private set; }
        public DelegateCommand DeleteFileCommand { get; private set; }

        /// <summary>
        /// The three flags are fixed for the life of the object. Edit and Delete also need a
        /// current file.
        /// </summary>
        protected ManageTFileListViewModel(bool canAdd = true, bool canEdit = true, bool canDelete = true, long? maxLengthFileToUpload = null)
        {
            _CanAdd = canAdd;
            _CanEdit = canEdit;
            _CanDelete = canDelete;
            MaxLengthFileToUpload = maxLengthFileToUpload;

            // ModifyFileVM gets this object so its callbacks reach the abstract members and
            // CurrentFile.
            ModifyFileVM = new ModifyFileViewModel(this);
            AddFileCommand = new DelegateCommand(OnAddFile, () => _CanAdd);
            EditFileCommand = new DelegateCommand(OnEditFile, () => _CanEdit && CurrentFile != null);
            DeleteFileCommand = new DelegateCommand(OnDeleteFile, () => _CanDelete && CurrentFile != null);
        }

        #region Abstract members

        /// <summary>
        /// For each of the store methods, false means the change failed, and the list is then not
        /// reloaded.
        /// </summary>
        protected abstract List<T> GetFileList();
        protected abstract bool AddFileToList(T file);
        protected abstract bool EditFileFromList(T file, out bool changesHaveBeenMade);
        protected abstract bool DeleteFileFromList(T file);

        /// <summary>
        /// Файл для редактирования (обычно заново загруженный)
        /// </summary>
        protected abstract T GetFileForEditing(T file);

        #endregion

        public void FileList_Initialize()
        {
            // The constructor does not call this method; it reloads the list from the subclass's
            // store.
            FileList_Initialize(GetFileList());
        }

        protected virtual void RefreshFileListAfterDeleting()
        {
            // After a delete, the reloaded list has no file selected.
            FileList_Initialize();
        }

        protected virtual void RefreshFileListAfterSavingChanges(T selectFile = null)
        {
            FileList_Initialize(GetFileList(), selectFile);
        }

        protected override void OnCurrentFileChanged()
        {
            base.OnCurrentFileChanged();
            // Guards the case where the current file changes before the constructor has created
            // the commands.
            if (EditFileCommand == null)
                return;
            EditFileCommand.RaiseCanExecuteChanged();
            DeleteFileCommand.RaiseCanExecuteChanged();
        }

        private void OnAddFile()
        {
            T file = new T();
            // A null upload result means no file was loaded, so the description editor is not
            // opened.
            if (SelectAndUploadFile(file, MaxLengthFileToUpload) != null)
                ModifyFileVM.Initialize_ActionAdd(file);
        }

        private void OnEditFile()
        {
            ModifyFileVM.Initialize_ActionEdit();
        }

        private void OnDeleteFile()
        {
            // DeleteFileFromList runs only after Yes, and the list reloads only if it reports
            // success.
            if (MsgConfirm.Show() == MessageBoxResult.Yes && DeleteFileFromList(CurrentFile))
                RefreshFileListAfterDeleting();
        }

        /// <summary>
        /// Добавление/редактирование описания файла списка.
        /// </summary>
        public class ModifyFileViewModel : ModifyTViewModel<T>
        {
            private readonly ManageTFileListViewModel<T> _Owner;
            private T _FileForAdding;

            internal ModifyFileViewModel(ManageTFileListViewModel<T> owner)
            {
                _Owner = owner;
                // After a successful add or save, the owner reloads its list and selects the file
                // that was stored.
                OnModifyCommandExecute += file => _Owner.RefreshFileListAfterSavingChanges(file);
            }

            /// <summary>
            /// Начать добавление файла, данные которого уже взяты с диска
            /// </summary>
            internal void Initialize_ActionAdd(T file)
            {
                // The file is stored before the base start, so that GetTModelForAdding can return
                // it.
                _FileForAdding = file;
                Initialize_ActionAdd();
            }

            protected override T GetTModelForAdding()
            {
                return _FileForAdding;
            }

            protected override T GetTModelForEditing()
            {
                // With no current file there is nothing to edit, and null is returned. Otherwise
                // the subclass supplies the file to edit.
                return _Owner.CurrentFile != null ? _Owner.GetFileForEditing(_Owner.CurrentFile) : null;
            }

            protected override bool Add(T obj)
            {
                return _Owner.AddFileToList(obj);
            }

            protected override bool Save(T obj, out bool changesHaveBeenMade)
            {
                // The subclass reports through changesHaveBeenMade whether anything was actually
                // stored.
                return _Owner.EditFileFromList(obj, out changesHaveBeenMade);
            }
        }
    }
}
