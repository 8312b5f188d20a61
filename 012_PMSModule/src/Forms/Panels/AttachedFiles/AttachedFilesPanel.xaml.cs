/*
 * Shows a list of attached files with open, download, add, edit and delete commands, driven by
 * three dependency properties: FileList, SelectedFile and IsEditMode. Command bindings are created
 * when the control loads and removed when it unloads. Button visibility is set from IsEditMode at
 * load time only. Add and Edit do not change the list themselves: they raise AddNewFile or
 * EditExistedFile, and the subscriber then calls AddNewFileToList or SaveExistedFile to write the
 * result back. Delete removes the selected entry only after a Yes confirmation.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Resources.Services;
using DBServices.UsualEntity;
using DBServices;
using System.Collections.ObjectModel;
using PMSModule.Properties;
using UIMessager.Services;
using Message = UIMessager.Services.Message;
using Shared;
using Resources;

namespace PMSModule.Forms.Panels.AttachedFiles
{
    /// <summary>
    /// Interaction logic for AttachedFilesPanel.xaml
    /// </summary>
    public partial class AttachedFilesPanel : UserControl
    {
        /// <summary>
        /// Defaults to false and has no change callback, so the code here reads it only when the
        /// control loads.
        /// </summary>
        public static DependencyProperty IsEditModeProperty;
        public bool IsEditMode
        {
            get { return (bool)GetValue(AttachedFilesPanel.IsEditModeProperty); }
            set { SetValue(AttachedFilesPanel.IsEditModeProperty, value); }
        }

        /// <summary>
        /// Defaults to null, so the host must assign a collection before AddNewFileToList or
        /// DeleteFileFromList run, because both use it directly.
        /// </summary>
        public static DependencyProperty FileListProperty;
        public ObservableCollection<PMS_IFileInfo> FileList
        {
            get { return (ObservableCollection<PMS_IFileInfo>)GetValue(FileListProperty); }
            set { SetValue(FileListProperty, value); }
        }

        /// <summary>
        /// Defaults to null; the Open, Download, Edit and Delete commands are enabled only while it
        /// is non-null, through cmdEdit_CanExecute.
        /// </summary>
        public static DependencyProperty SelectedFileProperty;
        public PMS_IFileInfo SelectedFile
        {
            get { return (PMS_IFileInfo)GetValue(SelectedFileProperty); }
            set { SetValue(SelectedFileProperty, value); }
        }
        
        /// <summary>
        /// Runs once before the type is first used, so all three property fields are registered
        /// before any instance reads them; each metadata object supplies only a default value.
        /// </summary>
        static AttachedFilesPanel()
        {
            FrameworkPropertyMetadata stMetaIsEditMode = new FrameworkPropertyMetadata(false);
            AttachedFilesPanel.IsEditModeProperty =
                DependencyProperty.Register(
                        "IsEditMode",
                        typeof(bool),
                        typeof(AttachedFilesPanel),
                        stMetaIsEditMode
                        );
            FrameworkPropertyMetadata stFilePropertiesChanged = new FrameworkPropertyMetadata(null);
            AttachedFilesPanel.SelectedFileProperty =
                    DependencyProperty.Register(
                            "SelectedFile",
                            typeof(PMS_IFileInfo),
                            typeof(AttachedFilesPanel),
                            stFilePropertiesChanged
                            );
            FrameworkPropertyMetadata stListPropertyChanged = new FrameworkPropertyMetadata(null);
            AttachedFilesPanel.FileListProperty =
                    DependencyProperty.Register(
                            "FileList",
                            typeof(ObservableCollection<PMS_IFileInfo>),
                            typeof(AttachedFilesPanel),
                            stListPropertyChanged
                            );
        }

        /// <summary>
        /// Raised by the Add command with no argument; the panel adds nothing itself, so a new
        /// entry appears only when a subscriber calls AddNewFileToList.
        /// </summary>
        public delegate void GetReadyToAdding();
        public event GetReadyToAdding AddNewFile;
        /// <summary>
        /// Raised by the Edit command with the current SelectedFile; changes reach the list entry
        /// only when a subscriber calls SaveExistedFile.
        /// </summary>
        public delegate void GetReadyToEditing(PMS_IFileInfo file);
        public event GetReadyToEditing EditExistedFile;

        public AttachedFilesPanel()
        {
            InitializeComponent();
        }

        #region MenuCommands: Init, Clear

        /// <summary>
        /// Each binding is added to both Menu and ContextMenu so either one can invoke the command.
        /// Open, Download, Edit and Delete share cmdEdit_CanExecute and stay disabled with no
        /// selection; Add has no CanExecute handler here, so selection does not gate it.
        /// </summary>
        private void InitializeCommands()
        {
            CommandBinding cmdOpen = new CommandBinding(
                    MenuCommands.OpenFile);
            cmdOpen.Executed += cmdOpenFile_Executed;
            cmdOpen.CanExecute += cmdEdit_CanExecute;
            Menu.CommandBindings.Add(cmdOpen);
            ContextMenu.CommandBindings.Add(cmdOpen);

            CommandBinding cmdDownload = new CommandBinding(
                    MenuCommands.DownloadFile);
            cmdDownload.Executed += cmdDownloadFile_Executed;
            cmdDownload.CanExecute += cmdEdit_CanExecute;
            Menu.CommandBindings.Add(cmdDownload);
            ContextMenu.CommandBindings.Add(cmdDownload);

            //Add
            CommandBinding cmdAdd = new CommandBinding(MenuCommands.Add);
            cmdAdd.Executed += new ExecutedRoutedEventHandler(cmdAdd_Executed);
            Menu.CommandBindings.Add(cmdAdd);
            ContextMenu.CommandBindings.Add(cmdAdd);
            //Edit
            CommandBinding cmdEdit = new CommandBinding(MenuCommands.Edit);
            cmdEdit.Executed += new ExecutedRoutedEventHandler(cmdEdit_Executed);
            cmdEdit.CanExecute += new CanExecuteRoutedEventHandler(cmdEdit_CanExecute);
            Menu.CommandBindings.Add(cmdEdit);
            ContextMenu.CommandBindings.Add(cmdEdit);
            //Delete
            CommandBinding cmdDel = new CommandBinding(MenuCommands.Delete);
            cmdDel.Executed += new ExecutedRoutedEventHandler(cmdDel_Executed);
            cmdDel.CanExecute += new CanExecuteRoutedEventHandler(cmdEdit_CanExecute);
            Menu.CommandBindings.Add(cmdDel);
            ContextMenu.CommandBindings.Add(cmdDel);
        }

        /// <summary>
        /// Clears every binding on both menus, and pairing it with Unloaded keeps a later Loaded
        /// from adding a second set.
        /// </summary>
        private void ClearCommands()
        {
            Menu.CommandBindings.Clear();
            ContextMenu.CommandBindings.Clear();
        }

        /// <summary>
        /// Управляет видимостью кнопок в зависимости от режима работы.
        /// </summary>
        private void SetControlsVisability()
        {
            // The chained assignment gives all five add, edit and delete buttons the same
            // visibility; Collapsed, unlike Hidden, also frees their layout space.
            BtnM_Add.Visibility =
                BtnM_Edit.Visibility =
                BtnMC_Edit.Visibility =
                BtnM_Delete.Visibility =
                BtnMC_Delete.Visibility = IsEditMode ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion

        #region Начальные и конечные точки жизненного цикла формы

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Bindings are made here rather than in the constructor, so they are rebuilt each time
            // the control is loaded again after Unloaded cleared them.
            InitializeCommands();
            SetControlsVisability();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        #endregion

        #region MenuCommands
        //++++++++++++++++++++ MenuCommands ++++++++++++++++++++
        private void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (AddNewFile != null) AddNewFile();
        }

        private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (EditExistedFile != null) EditExistedFile(SelectedFile);
        }

        private void cmdDel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Only a Yes answer goes on to delete; No, Cancel or closing the dialog keeps the file.
            if (Message.MsgConfirm.Show(ResourcesMsg.mConfirmDelFileFromList) != MessageBoxResult.Yes)
                return;

            DeleteFileFromList();
        }

        private void cmdDownloadFile_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The selected item is passed on as IFile, so its runtime object must implement that
            // interface for the cast to succeed.
            FileManager.DownloadFile((DBServices.UsualEntity.IFile)SelectedFile);
        }

        private void cmdOpenFile_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            FileManager.OpenFile((DBServices.UsualEntity.IFile)SelectedFile);
        }

        private void GridFiles_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click opens the selected file the same way as the Open command.
            FileManager.OpenFile((DBServices.UsualEntity.IFile)SelectedFile);
        }
        //---------------------------------------------------
        #endregion

        public void AddNewFileToList(PMS_IFileInfo file)
        {
            FileList.Add(file);
            // Selecting the new entry lets Open, Download, Edit and Delete act on it straight
            // away.
            SelectedFile = file;
        }

        public void SaveExistedFile(PMS_IFileInfo file)
        {
            // Updates the selected object in place through CopyFrom rather than swapping it in
            // FileList, so the entry keeps its position and stays selected.
            SelectedFile.CopyFrom(file);
        }

        public void DeleteFileFromList()
        {
            // Removes the first entry equal to SelectedFile; if it is null or not in the list,
            // Remove returns false and the list is unchanged.
            FileList.Remove(SelectedFile);
        }

        private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // This is the shared gate for Open, Download, Edit and Delete.
            e.CanExecute = SelectedFile != null;
        }
    }
}
