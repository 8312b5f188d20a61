/*
 * Adds a close request to the checked file collection editor so it can sit in its own window.
 * CloseCommand only sets IsCloseView to true and raises its change, and closing is left to
 * whatever listens for that change. Everything about the files themselves comes from the base
 * class unchanged.
 */
using DBServices;
using Microsoft.Practices.Prism.Commands;
using UI;
using ViewModelBaseSolutions.UIEntityHelper.Files;

namespace ViewModelBaseSolutions.FlieVM.CheckedTFileItemCollection
{
    /// <summary>
    /// Окно изменения списка файлов владельца.
    /// </summary>
    public class ManageCheckedTFileItemCollectionOnWindowViewModel<TEntity> : ManageCheckedTFileItemCollectionViewModel<TEntity>
        where TEntity : IChangingEntityBase, DBServices.UsualEntity.IFile
    {
        private bool _IsCloseView;

        public bool IsCloseView
        {
            get { return _IsCloseView; }
            set
            {
                _IsCloseView = value;
                // The change is raised on every set, even when the value is the same.
                RaisePropertyChanged(() => IsCloseView);
            }
        }

        public DelegateCommand CloseCommand { get; private set; }

        public ManageCheckedTFileItemCollectionOnWindowViewModel(UI_CheckedItemCollection<UI_FileItem<TEntity>> fileCheckedItemCollection,
            bool isEnableAddFileCommand = true, bool isEnableFileListEditCommand = true, bool isEnableFileListRemoveMarkCommand = true,
            long? maxLengthFileToUpload = null)
            : base(fileCheckedItemCollection, isEnableAddFileCommand, isEnableFileListEditCommand, isEnableFileListRemoveMarkCommand, maxLengthFileToUpload)
        {
            // The command is always enabled. The view model never resets IsCloseView to false.
            CloseCommand = new DelegateCommand(() => IsCloseView = true);
        }
    }
}
