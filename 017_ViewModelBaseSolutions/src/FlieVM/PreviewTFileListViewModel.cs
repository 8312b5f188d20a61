/*
 * Shows a file list whose change is left to the owner: the owner's callback becomes
 * BeginModificationFileListCommand, and the base FileList_Initialize then fills the list and
 * updates CurrentFile and the open and download commands.
 */
using System;
using System.Collections.Generic;
using FileSystemWorker;
using Microsoft.Practices.Prism.Commands;

namespace ViewModelBaseSolutions.FlieVM
{
    /// <summary>
    /// Просмотр списка файлов с переходом к его изменению (которое выполняет владелец).
    /// </summary>
    public class PreviewTFileListViewModel<T> : TFileListViewModel<T>
        where T : class, IFile
    {
        public DelegateCommand BeginModificationFileListCommand { get; private set; }

        public PreviewTFileListViewModel(List<T> files, Action onBeginModificationFileListCommandExecute)
        {
            // A null callback gives a command whose CanExecute is always false.
            BeginModificationFileListCommand = new DelegateCommand(onBeginModificationFileListCommandExecute, () => onBeginModificationFileListCommandExecute != null);
            FileList_Initialize(files);
        }
    }
}
