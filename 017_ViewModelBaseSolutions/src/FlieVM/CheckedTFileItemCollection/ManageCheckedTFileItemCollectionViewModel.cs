/*
 * Edits a file list that its owner saves together with itself. The files live in a
 * UI_CheckedItemCollection, and the visible list is rebuilt from it after each change. Add and
 * Edit go through the base class's SelectAndUploadFile, which fills the item from a file on disk;
 * a null result means nothing was loaded and the list stays as it was. Remove calls the
 * collection's Delete, and items then in state CheckForDeleting drop out of the visible list.
 */
using System.Linq;
using DBServices;
using Microsoft.Practices.Prism.Commands;
using UI;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection
{
    /// <summary>
    /// Изменение списка файлов владельца, который сохраняет их вместе с собой: added files are
    /// kept in the collection as added, removed ones are marked for deleting.
    /// </summary>
    public class ManageCheckedTFileItemCollectionViewModel<TEntity> : TFileListViewModel<UI_FileItem<TEntity>>
        where TEntity : IChangingEntityBase, DBServices.UsualEntity.IFile
    {
        private readonly UI_CheckedItemCollection<UI_FileItem<TEntity>> _FileCheckedItemCollection;

        public long? MaxLengthListToUpload { get; private set; }

        public DelegateCommand AddFileCommand { get; private set; }

        /// <summary>
        /// Заменить данные выбранного файла файлом с диска
        /// </summary>
        public DelegateCommand EditFileCommand { get; private set; }

        /// <summary>
        /// Отметить выбранный файл для удаления
        /// </summary>
        public DelegateCommand RemoveMarkCommand { get; private set; }

        public ManageCheckedTFileItemCollectionViewModel(UI_CheckedItemCollection<UI_FileItem<TEntity>> fileCheckedItemCollection,
            bool isEnableAddFileCommand = true, bool isEnableFileListEditCommand = true, bool isEnableFileListRemoveMarkCommand = true,
            long? maxLengthListToUpload = null)
        {
            // A null collection is replaced by an empty one, so the editor still works, but its
            // changes reach no object the caller holds.
            _FileCheckedItemCollection = fileCheckedItemCollection ?? new UI_CheckedItemCollection<UI_FileItem<TEntity>>();
            MaxLengthListToUpload = maxLengthListToUpload;

            // The enable flags are captured by the lambdas and cannot change later. Edit and
            // Remove also need a current file.
            AddFileCommand = new DelegateCommand(OnAddFile, () => isEnableAddFileCommand);
            EditFileCommand = new DelegateCommand(OnEditFile, () => isEnableFileListEditCommand && CurrentFile != null);
            RemoveMarkCommand = new DelegateCommand(OnRemoveMark, () => isEnableFileListRemoveMarkCommand && CurrentFile != null);

            // Shows the starting list with no file selected.
            RefreshFileList(null);
        }

        /// <summary>
        /// Shows the files that are not marked for deleting.
        /// </summary>
        private void RefreshFileList(UI_FileItem<TEntity> selectFile)
        {
            // Marked items are only hidden: they stay in the collection with their mark.
            FileList_Initialize(_FileCheckedItemCollection
                .Where(i => i.State != UI_CheckedState.CheckForDeleting)
                .Select(i => i.ItemObject).ToList(), selectFile);
        }

        protected override void OnCurrentFileChanged()
        {
            base.OnCurrentFileChanged();
            // The current file may change before the constructor has created the commands, and
            // there would be nothing to refresh then.
            if (EditFileCommand == null)
                return;
            EditFileCommand.RaiseCanExecuteChanged();
            RemoveMarkCommand.RaiseCanExecuteChanged();
        }

        private void OnAddFile()
        {
            var file = new UI_FileItem<TEntity>();
            // A new item is added only if the upload gave a result.
            if (SelectAndUploadFile(file, MaxLengthListToUpload) == null)
                return;
            // AddChecked puts the file into the collection in its added state.
            _FileCheckedItemCollection.AddChecked(file);
            // Rebuilds the list and selects the new file.
            RefreshFileList(file);
        }

        private void OnEditFile()
        {
            UI_FileItem<TEntity> file = CurrentFile;
            // The current item is filled again in place, and the list is rebuilt with it still
            // selected.
            if (SelectAndUploadFile(file, MaxLengthListToUpload) != null)
                RefreshFileList(file);
        }

        private void OnRemoveMark()
        {
            // If Delete returns false, the list is left as it was.
            if (_FileCheckedItemCollection.Delete(CurrentFile))
                RefreshFileList(null);
        }
    }
}
