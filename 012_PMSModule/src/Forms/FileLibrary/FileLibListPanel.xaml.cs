/*
 * Shows library file records in a grid and offers open, download, edit and delete commands on the
 * selected record. The grid is filled either by LoadFilesOfSwarm or by LoadFilesByFilterCondition.
 * Each loader stores itself in ReloadCurrentFileList, so after an edit or delete the same source
 * is queried again, and each reselects the previous file by Id. The CanEditing and
 * IsFileListOwnedBySwarm dependency properties, together with the running module type, decide
 * which edit and delete buttons and which column are visible. Command bindings are attached to
 * both menus when the control loads and cleared when it unloads.
 */
using BaseLib;
using BaseLib.Services;
using DBServices;
using DBServices.PMS;
using DBServices.UsualEntity;
using Resources.Services;
using Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;

namespace PMSModule.Forms.FileLibrary
{
    public partial class FileLibListPanel : UserControl
    {
        /// <summary>
        /// These dependency property fields are assigned in the static constructor rather than at
        /// declaration.
        /// </summary>
        public static DependencyProperty SelectedFileProperty;
        public static DependencyProperty CanEditingProperty;
        public static DependencyProperty IsFileListOwnedBySwarmProperty;
        public static DependencyProperty LoadFilesWithOnlyConfirmedStateProperty;

        public PMS_FileLibInfo SelectedFile
        {
            get { return (PMS_FileLibInfo)GetValue(SelectedFileProperty); }
            set { SetValue(SelectedFileProperty, value); }
        }

        public bool CanEditing
        {
            get { return (bool)GetValue(CanEditingProperty); }
            set { SetValue(CanEditingProperty, value); }
        }

        public bool IsFileListOwnedBySwarm
        {
            get { return (bool)GetValue(IsFileListOwnedBySwarmProperty); }
            set { SetValue(IsFileListOwnedBySwarmProperty, value); }
        }

        /// <summary>
        /// Plain CLR property, so changing it does not recompute visibility by itself; delete
        /// button visibility picks it up only on the next SetComponetsVisiblity run, while
        /// cmdDel_CanExecute reads it on every query.
        /// </summary>
        public bool CanDel { get; set; }

        /// <summary>
        /// Read only when a loader runs; changing it does not reload the grid.
        /// </summary>
        public bool LoadFilesWithOnlyConfirmedState
        {
            get { return (bool)GetValue(LoadFilesWithOnlyConfirmedStateProperty); }
            set { SetValue(LoadFilesWithOnlyConfirmedStateProperty, value); }
        }

        /// <summary>
        /// Получить кол-во файлов из списка
        /// </summary>
        public int FilesCount
        {
            // Returns 0 before any list has been loaded.
            get { return FilesList != null ? FilesList.Count : 0; }
        }

        /// <summary>
        /// Has no backing field: the list lives in the grid's ItemsSource, so the getter's cast
        /// needs ItemsSource to be null or an ObservableCollection of file records.
        /// </summary>
        private ObservableCollection<PMS_FileLibInfo> FilesList
        {
            get { return (ObservableCollection<PMS_FileLibInfo>)FilesGrid.ItemsSource; }
            set { FilesGrid.ItemsSource = value; }
        }

        /// <summary>
        /// Both loaders have this signature, so either one can be stored and replayed with an
        /// optional file to reselect.
        /// </summary>
        private delegate Boolean CurrentLoadingMethod(PMS_FileLibInfo selectFile = null);
        /// <summary>
        /// Stays null until one of the loaders has run.
        /// </summary>
        private CurrentLoadingMethod ReloadCurrentFileList;

        /// <summary>
        /// Kept so that LoadFilesByCurrentFilterCondition can be replayed through the delegate
        /// without passing the filter again.
        /// </summary>
        private FileFilterCondition CurrentFilterCondition { get; set; }

        private Boolean HasAccessOnModify
        {
            // Yields false when no user access info is available.
            get { return Shared.Module.UserAccess != null ? Shared.Module.UserAccess.IsShipCatalogue_create : false; }
        }

        public FileLibListPanel()
        {
            // Set before SetComponetsVisiblity reads it, so the delete buttons start out allowed
            // by this flag.
            CanDel = true;
            InitializeComponent();
            // Skipped in the designer so that the visibility logic, which reads the application's
            // module info, runs only at run time.
            if (!DesignerProperties.GetIsInDesignMode(this)) 
            {
                SetComponetsVisiblity();
            }
        }

        static FileLibListPanel()
        {
            FrameworkPropertyMetadata metadata = new FrameworkPropertyMetadata(null);
            SelectedFileProperty = DependencyProperty.Register("SelectedFile", typeof(PMS_FileLibInfo), typeof(FileLibListPanel), metadata);

            FrameworkPropertyMetadata LoadOnlyConfirmedMetadata = new FrameworkPropertyMetadata(false);
            LoadFilesWithOnlyConfirmedStateProperty = DependencyProperty.Register("LoadFilesWithOnlyConfirmedState", typeof(bool), typeof(FileLibListPanel), LoadOnlyConfirmedMetadata);

            // Only CanEditing and IsFileListOwnedBySwarm carry change callbacks, so only these two
            // properties recompute visibility when they change.
            FrameworkPropertyMetadata CanEditingMetadata = new FrameworkPropertyMetadata(false, CanEditingProperty_OnChanged);
            CanEditingProperty = DependencyProperty.Register("CanEditing", typeof(bool), typeof(FileLibListPanel), CanEditingMetadata);

            FrameworkPropertyMetadata IsFileListOwnedBySwarmMetadata = new FrameworkPropertyMetadata(false, IsFileListOwnedBySwarmProperty_OnChanged);
            IsFileListOwnedBySwarmProperty = DependencyProperty.Register("IsFileListOwnedBySwarm", typeof(bool), typeof(FileLibListPanel), IsFileListOwnedBySwarmMetadata);
        }

        /// <summary>
        /// One CommandBinding instance is added to both the menu and the context menu, so both
        /// route to the same handlers.
        /// </summary>
        private void InitializeCommands()
        {
            var cmdOpenFile = new CommandBinding(MenuCommands.OpenFile);
            cmdOpenFile.Executed += cmdOpenFile_Executed;
            cmdOpenFile.CanExecute += cmdOpenFile_CanExecute;
            FileListMenu.CommandBindings.Add(cmdOpenFile);
            FileListContextMenu.CommandBindings.Add(cmdOpenFile);

            var cmdEdit = new CommandBinding(MenuCommands.Edit);
            cmdEdit.Executed += cmdEdit_Executed;
            cmdEdit.CanExecute += cmdEdit_CanExecute;
            FileListMenu.CommandBindings.Add(cmdEdit);
            FileListContextMenu.CommandBindings.Add(cmdEdit);

            var cmdDel = new CommandBinding(MenuCommands.Delete);
            cmdDel.Executed += cmdDel_Executed;
            cmdDel.CanExecute += cmdDel_CanExecute;
            FileListMenu.CommandBindings.Add(cmdDel);
            FileListContextMenu.CommandBindings.Add(cmdDel);

            var cmdDownloadFile = new CommandBinding(MenuCommands.DownloadFile);
            cmdDownloadFile.Executed += cmdDownloadFile_Executed;
            // Download reuses the open check, so it is enabled whenever a file is selected.
            cmdDownloadFile.CanExecute += cmdOpenFile_CanExecute;
            FileListMenu.CommandBindings.Add(cmdDownloadFile);
            FileListContextMenu.CommandBindings.Add(cmdDownloadFile);
        }

        private void ClearCommands()
        {
            // Paired with InitializeCommands on Loaded, so a control that is unloaded and loaded
            // again does not collect duplicate bindings.
            FileListMenu.CommandBindings.Clear();
            FileListContextMenu.CommandBindings.Clear();
        }

        private void SetComponetsVisiblity()
        {
            MBtnEdit.Visibility = MCBtnEdit.Visibility = CanEditing ? Visibility.Visible : Visibility.Collapsed;

            // Delete buttons also need CanDel and are always hidden in the HSEQ module.
            MBtnDel.Visibility = MCBtnDel.Visibility = CanEditing && CanDel && BaseLib.AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.HSEQ ? Visibility.Visible : Visibility.Collapsed;

            // For example, in the Ship module with CanEditing true, the column shows after a
            // filter load but collapses once LoadFilesOfSwarm sets IsFileListOwnedBySwarm, which
            // the filter loader never resets.
            col_NeedConfirmForIncludeInLib.Visibility = 
                (BaseLib.AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.HSEQ ||
                BaseLib.AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship) &&
                CanEditing && !IsFileListOwnedBySwarm
                ? Visibility.Visible : Visibility.Collapsed;
        }

        private void fileLibListPanel_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
        }

        private void fileLibListPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        public Boolean LoadFilesOfSwarm(PMS_FileLibInfo SelectFile = null)
        {
            // Registered before loading, so even a failed load makes later reloads use the swarm
            // source.
            ReloadCurrentFileList = new CurrentLoadingMethod(LoadFilesOfSwarm);
            // Falls back to the current selection so that a plain refresh keeps the same row
            // selected.
            if (SelectFile == null && SelectedFile != null) SelectFile = SelectedFile;
            ObservableCollection<PMS_FileLibInfo> files = null;
            // On a false result the grid, the selection and the ownership flag are left unchanged.
            if (RefFileManager.LoadFilesOfSwarm(ref files, LoadFilesWithOnlyConfirmedState))
            {
                FilesList = files;
                Select(SelectFile);
                // Setting this fires its change callback, which recomputes control visibility.
                IsFileListOwnedBySwarm = true;
                return true;
            }
            return false;
        }

        public Boolean LoadFilesByFilterCondition(FileFilterCondition filter)
        {
            // Stored so that later reloads reuse the same filter.
            CurrentFilterCondition = filter;
            return LoadFilesByCurrentFilterCondition();
        }

        private Boolean LoadFilesByCurrentFilterCondition(PMS_FileLibInfo SelectFile = null)
        {
            ReloadCurrentFileList = new CurrentLoadingMethod(LoadFilesByCurrentFilterCondition);
            if (SelectFile == null && SelectedFile != null) SelectFile = SelectedFile;
            try
            {
                // If the search throws, FilesList is not replaced; the error is shown, either as
                // the UserMsgException itself or as a common error, and false is returned.
                FilesList = PMS_FileLibInfo.GetResultOfSearch(CurrentFilterCondition, AppManager.CommonInfo.Module, LoadFilesWithOnlyConfirmedState);
                Select(SelectFile);
                return true;
            }
            catch(UserMsgException e){
                e.Show();
            }catch(Exception e){
                new UserMsg().Show(MsgError.BaseType.Common, e, true);
            }
            return false;
        }
        
        private void Select(PMS_FileLibInfo selectFile)
        {
            // Matches by Id because the list has just been replaced with new objects; when no
            // record has that Id, the selection becomes null.
            SelectedFile = selectFile != null ? FilesList.Where(i => i.Id == selectFile.Id).FirstOrDefault() : null;
            if (SelectedFile != null) FilesGrid.ScrollIntoView(SelectedFile);
        }

        #region CommandHandlers

        private void cmdOpenFile_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedFile == null) return;
            Shared.FileManager.OpenFile(SelectedFile);
        }

        private void cmdDownloadFile_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedFile == null) return;
            Shared.FileManager.DownloadFile(SelectedFile);
        }

        private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedFile == null) return;
            // The dialog receives the current reload method so that, after saving, the list is
            // fetched again from the same source.
            FileUploadForm UploadForm = new FileUploadForm(SelectedFile, new FileUploadPanel.RefreshMethodAfteSaving(ReloadCurrentFileList.Invoke));
            UploadForm.ShowDialog();
        }

        private void cmdDel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedFile == null) return;
            // Reload passes null, so the loader falls back to the current SelectedFile and
            // reselects it only if its Id is still in the new list.
            if (RefFileManager.DeleteFileFromLib(SelectedFile, false) && ReloadCurrentFileList != null) ReloadCurrentFileList(null);
        }
        #endregion


        /// <summary>
        /// Same action as the open command but triggered directly, without command routing.
        /// </summary>
        private void FilesGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SelectedFile == null) return;
            Shared.FileManager.OpenFile(SelectedFile);
        }

        private void BtnView_Click(object sender, RoutedEventArgs e)
        {
            // Uses the clicked row's DataContext, which can differ from SelectedFile.
            PMS_FileLibInfo file = (sender as FrameworkElement).DataContext as PMS_FileLibInfo;
            fileDataPanel.CurrentFile = file;
            // The popup opens only when LoadData reports success.
            popupForView.IsOpen = fileDataPanel.LoadData();
        }

        /// <summary>
        /// Static callbacks forward to the instance so that the visibility rules stay in one
        /// method.
        /// </summary>
        private static void CanEditingProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as FileLibListPanel).SetComponetsVisiblity();
        }

        private static void IsFileListOwnedBySwarmProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as FileLibListPanel).SetComponetsVisiblity();
        }

        #region CommandHandlers

        private void cmdOpenFile_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedFile != null;
        }

        private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // For example, a file in state NormalOnlyUse cannot be edited even with editing
            // allowed and modify rights.
            e.CanExecute = CanEditing && HasAccessOnModify && SelectedFile != null && (SelectedFile.State == EntityState.NormalOnlyEdit || SelectedFile.State == EntityState.Normal);
        }

        private void cmdDel_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Unlike edit, delete does not check the file's state.
            e.CanExecute = CanEditing && CanDel && HasAccessOnModify && SelectedFile != null;
        }

        #endregion
    }
}
