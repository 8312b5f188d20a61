/*
 * A WPF user control that shows the files attached to one owner entity in a grid, with menu and
 * context-menu commands to open, download, add, add from a library, edit, delete and include a
 * file in a template. Setting FileOwner clears the grid, reloads it when IsLoadingMode is on, and
 * recomputes which buttons and columns are visible. Loading goes through RefFileManager.LoadFiles
 * into an ObservableCollection that becomes the grid's ItemsSource, and the previous selection is
 * found again by Id. Command bindings are attached on Loaded and removed on Unloaded. Each
 * CanExecute handler checks CanEditing, user access and entity state, and each successful change
 * reloads the list.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DBServices.PMS;
using BaseLib;
using DBServices;
using System.Collections.ObjectModel;
using Resources.Services;
using PMSModule.Services;
using PMSModule.Properties;
using Shared;
using UIMessager.Services.Message;

namespace PMSModule.Forms.FileLibrary
{
    /// <summary>
    /// Interaction logic for FileListPanel.xaml
    /// </summary>
    public partial class FileListPanel : UserControl
    {
        /// <summary>
        /// Defaults are set before InitializeComponent, so any later assignment from markup or code
        /// overrides them. CanAddFromLib is not set here and stays false unless a caller sets it.
        /// </summary>
        public FileListPanel()
            :base()
        {
            CanAdd = CanDel = true;

            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Optional callback run just before the library dialog opens; when it is null that step is
        /// skipped.
        /// </summary>
        public Action SaveExpandedSettings;

        public static DependencyProperty IsMaximazedModeProperty;

        public bool IsMaximazedMode
        {
            get { return (bool)GetValue(IsMaximazedModeProperty); }
            set { SetValue(IsMaximazedModeProperty, value); }
        }

        /// <summary>
        /// Every change of this property runs FileOwnerProperty_OnChanged, which drops the current
        /// list and may reload it.
        /// </summary>
        public static DependencyProperty FileOwnerProperty;

        public PMS_IChangingEntityExpansion FileOwner
        {
            get { return (PMS_IChangingEntityExpansion)GetValue(FileOwnerProperty); }
            set { SetValue(FileOwnerProperty, value); }
        }

        /// <summary>
        /// Files load only while this is true and FileOwner is non-null. Switching it to true after
        /// the owner is set starts the load.
        /// </summary>
        public static DependencyProperty IsLoadingModeProperty;

        public bool IsLoadingMode
        {
            get { return (bool)GetValue(IsLoadingModeProperty); }
            set { SetValue(IsLoadingModeProperty, value); }
        }
        /// <summary>
        /// A change re-runs SetComponetsVisiblity. The value is also passed negated as the last
        /// argument of RefFileManager.LoadFiles.
        /// </summary>
        public static DependencyProperty CanEditingProperty;

        public bool CanEditing
        {
            get { return (bool)GetValue(CanEditingProperty); }
            set { SetValue(CanEditingProperty, value); }
        }

        /// <summary>
        /// These are plain CLR properties with no change notification. Changing them updates button
        /// visibility only on the next SetComponetsVisiblity run, although the CanExecute handlers
        /// read CanAddFromLib each time they run.
        /// </summary>
        public bool CanAddFromLib { get; set; }
        public bool CanAdd { get; set; }
        public bool CanDel { get; set; }

        /// <summary>
        /// When true, the include-in-template button and the template and propose columns are
        /// hidden, and the need-confirm column may appear instead.
        /// </summary>
        public bool NotifyOnlyAboutFileNeedConfirmForIncludeInLib { get; set; }

        /// <summary>
        /// Becomes false as soon as the owner changes, because the list is set to null then, and
        /// stays false until a reload succeeds.
        /// </summary>
        public bool WasLoadedSuccessful
        {
            get { return FileList != null; }
        }

        /// <summary>
        /// The list is stored only as the grid's ItemsSource. The direct cast throws if anything
        /// other than an ObservableCollection of PMS_IRefFile, or null, is assigned there.
        /// </summary>
        private ObservableCollection<PMS_IRefFile> FileList
        {
            get { return (ObservableCollection<PMS_IRefFile>)FilesGrid.ItemsSource; }
            set { FilesGrid.ItemsSource = value; }
        }

        public static DependencyProperty SelectedFileProperty;

        public PMS_IRefFile SelectedFile
        {
            get { return (PMS_IRefFile)GetValue(SelectedFileProperty); }
            set { SetValue(SelectedFileProperty, value); }
        }

        /// <summary>
        /// Holds the selection taken from the previous owner, so the same file can be selected
        /// again after the owner is replaced.
        /// </summary>
        PMS_IRefFile LastSelectedFile { get; set; }

        /// <summary>
        /// Returns false when no UserAccess object exists, which disables every modifying command.
        /// </summary>
        private bool HasAccessOnModify
        {
            get { return Shared.Module.UserAccess != null ? Shared.Module.UserAccess.IsShipCatalogue_create : false; }
        }

        /// <summary>
        /// Makes sure visibility is computed only once for each owner assignment. It is reset when
        /// the owner becomes null.
        /// </summary>
        private bool HasBeenDeclaredOwner { get; set; }

        #endregion Properties

        #region Constructor and Initial methods

        /// <summary>
        /// Registers all dependency properties once per type. FileOwner, IsLoadingMode and
        /// CanEditing get change callbacks; IsMaximazedMode and SelectedFile get only a default
        /// value.
        /// </summary>
        static FileListPanel()
        {
            var md1 = new FrameworkPropertyMetadata(false);
            IsMaximazedModeProperty = DependencyProperty.Register("IsMaximazedMode", typeof(bool), typeof(FileListPanel), md1);

            var md4 = new FrameworkPropertyMetadata(null, FileOwnerProperty_OnChanged);
            FileOwnerProperty = DependencyProperty.Register("FileOwner", typeof(PMS_IChangingEntityExpansion), typeof(FileListPanel), md4);

            var md2 = new FrameworkPropertyMetadata(false, IsLoadingModeProperty_OnChanged);
            IsLoadingModeProperty = DependencyProperty.Register("IsLoadingMode", typeof(bool), typeof(FileListPanel), md2);

            var md3 = new FrameworkPropertyMetadata(false, CanEditingProperty_OnChanged);
            CanEditingProperty = DependencyProperty.Register("CanEditing", typeof(bool), typeof(FileListPanel), md3);

            var md5 = new FrameworkPropertyMetadata(null);
            SelectedFileProperty = DependencyProperty.Register("SelectedFile", typeof(PMS_IRefFile), typeof(FileListPanel), md5);
        }

        /// <summary>
        /// Each binding is added to both the main menu and the context menu, so either surface can
        /// resolve the command. DownloadFile reuses the open-file CanExecute handler, so both are
        /// enabled whenever a file is selected.
        /// </summary>
        private void InitializeCommands()
        {
            //Файлы
            CommandBinding cmdBinOpenFile = new CommandBinding(MenuCommands.OpenFile);
            cmdBinOpenFile.Executed += cmdOpenFile_Executed;
            cmdBinOpenFile.CanExecute += cmdOpenFile_CanExecute;
            FileListMenu.CommandBindings.Add(cmdBinOpenFile);
            FileListContextMenu.CommandBindings.Add(cmdBinOpenFile);

            CommandBinding cmdBinAdd = new CommandBinding(MenuCommands.Add);
            cmdBinAdd.Executed += cmdAdd_Executed;
            cmdBinAdd.CanExecute += cmdAdd_CanExecute;
            FileListMenu.CommandBindings.Add(cmdBinAdd);
            FileListContextMenu.CommandBindings.Add(cmdBinAdd);

            CommandBinding cmdBinEdit = new CommandBinding(MenuCommands.Edit);
            cmdBinEdit.Executed += cmdEdit_Executed;
            cmdBinEdit.CanExecute += cmdEdit_CanExecute;
            FileListMenu.CommandBindings.Add(cmdBinEdit);
            FileListContextMenu.CommandBindings.Add(cmdBinEdit);

            CommandBinding cmdBinIncludeInTempl = new CommandBinding(PMSMenuCommands.IncludeInTempl);
            cmdBinIncludeInTempl.Executed += cmdIncludeInTempl_Executed;
            cmdBinIncludeInTempl.CanExecute += cmdIncludeInTempl_CanExecute;
            FileListMenu.CommandBindings.Add(cmdBinIncludeInTempl);
            FileListContextMenu.CommandBindings.Add(cmdBinIncludeInTempl);

            CommandBinding cmdBinDel = new CommandBinding(MenuCommands.Delete);
            cmdBinDel.Executed += cmdDel_Executed;
            cmdBinDel.CanExecute += cmdDel_CanExecute;
            FileListMenu.CommandBindings.Add(cmdBinDel);
            FileListContextMenu.CommandBindings.Add(cmdBinDel);

            CommandBinding cmdBinAddFromLib = new CommandBinding(PMSMenuCommands.AddFromLibrary);
            cmdBinAddFromLib.Executed += cmdAddFromLib_Executed;
            cmdBinAddFromLib.CanExecute += cmdAddFromLib_CanExecute;
            FileListMenu.CommandBindings.Add(cmdBinAddFromLib);
            FileListContextMenu.CommandBindings.Add(cmdBinAddFromLib);

            CommandBinding cmdBinDownloadFile = new CommandBinding(MenuCommands.DownloadFile);
            cmdBinDownloadFile.Executed += cmdDownloadFile_Executed;
            cmdBinDownloadFile.CanExecute += cmdOpenFile_CanExecute;
            FileListMenu.CommandBindings.Add(cmdBinDownloadFile);
            FileListContextMenu.CommandBindings.Add(cmdBinDownloadFile);
        }

        /// <summary>
        /// Runs on Unloaded, so that the bindings added again by the next Loaded do not pile up.
        /// </summary>
        private void ClearCommands()
        {
            FileListMenu.CommandBindings.Clear();
            FileListContextMenu.CommandBindings.Clear();
        }

        /// <summary>
        /// Edit and Delete have a main-menu and a context-menu copy; Add and AddFromLib exist only
        /// in the main menu. Example: in the Ship module with CanEditing true, the notify flag
        /// false and a non-template owner that is not an Object, the include button, the template
        /// column and the propose column are visible, and the need-confirm column is collapsed.
        /// </summary>
        private void SetComponetsVisiblity()
        {
            this.MBtnEdit.Visibility = MCBtnEdit.Visibility = CanEditing ? Visibility.Visible : Visibility.Collapsed;

            this.MBtnAdd.Visibility = CanEditing && CanAdd ? Visibility.Visible : Visibility.Collapsed;

            this.MBtnDel.Visibility = MCBtnDel.Visibility = CanEditing && CanDel ? Visibility.Visible : Visibility.Collapsed;

            this.MBtnAddFromLib.Visibility = CanEditing && CanAddFromLib ? Visibility.Visible : Visibility.Collapsed;

            // Hidden in the Independent module, when editing is off, in notify-only mode, with no
            // owner, and for template or Object-type owners.
            Btn_IncludeInTempl.Visibility = BtnCM_IncludeInTempl.Visibility = BaseLib.AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Independent
                || !CanEditing
                || NotifyOnlyAboutFileNeedConfirmForIncludeInLib
                || FileOwner == null
                || FileOwner.IsTemplateEntity
                || FileOwner.EntityType == EntityTypeVariant.Object
                ? Visibility.Collapsed : Visibility.Visible;

            col_TemplImg.Visibility = BaseLib.AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Independent
                || !CanEditing
                || NotifyOnlyAboutFileNeedConfirmForIncludeInLib
                || FileOwner == null
                || FileOwner.IsTemplateEntity
                || FileOwner.EntityType == EntityTypeVariant.Object
                ? Visibility.Collapsed : Visibility.Visible;

            // The && binds tighter than the ||, so the first clause means the module is neither
            // Ship nor Independent. The column can therefore appear only in those two modules.
            col_ProposeItem.Visibility = BaseLib.AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Ship
                && BaseLib.AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Independent
                || !CanEditing
                || NotifyOnlyAboutFileNeedConfirmForIncludeInLib
                || FileOwner == null
                || FileOwner.IsTemplateEntity
                || FileOwner.EntityType == EntityTypeVariant.Object
                ? Visibility.Collapsed : Visibility.Visible;

            // Uses the inverse notify flag compared with the propose column, and does not exclude
            // Object-type owners.
            col_NeedConfirmForIncludeInLib.Visibility = BaseLib.AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Ship
                && BaseLib.AppManager.CommonInfo.Module != CommonProgrammInfo.TypeModule.Independent
                || !CanEditing
                || !NotifyOnlyAboutFileNeedConfirmForIncludeInLib
                || FileOwner == null
                || FileOwner.IsTemplateEntity
                ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// A null owner resets the flag, so the next non-null owner computes visibility again.
        /// </summary>
        private void DeclareOwner()
        {
            // так как для JOB и PlanItem владельцы устанавливаются через метод SetData, то отрабатывание данного метода будет запускаться по нескольку раз
            // поэтому, отрабатываем его, если не устанавливались эти компоненты последний раз, либо владелец не задан.
            // В данном случае как раз отработает при установке нового владельца.
            if(FileOwner == null)
            {
                HasBeenDeclaredOwner = false;
            }
            else if (!HasBeenDeclaredOwner)
            {
                HasBeenDeclaredOwner = true;

                SetComponetsVisiblity();
            }
        }

        #endregion Constructor and Initial methods

        #region Events

        private void fileListPan_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeCommands();
        }

        private void fileListPan_Unloaded(object sender, RoutedEventArgs e)
        {
            ClearCommands();
        }

        #endregion Events

        #region LoadData
        /// <summary>
        /// The row to select is chosen in this order: the argument, then the current SelectedFile,
        /// then LastSelectedFile. If RefFileManager.LoadFiles fails, the grid keeps its old list
        /// and the method returns false.
        /// </summary>
        private bool LoadFiles(PMS_IRefFile SelectFile = null)
        {
            if (SelectFile == null && SelectedFile != null)
                SelectFile = SelectedFile;

            if (SelectFile == null && LastSelectedFile != null)
                SelectFile = LastSelectedFile;

            ObservableCollection<PMS_IRefFile> lsResult = null;

            if (RefFileManager.LoadFiles(ref lsResult, FileOwner, !CanEditing))
            {
                this.FileList = lsResult;

                // Select matches by Id rather than by reference, so it finds the row whether or
                // not the reloaded list holds the same objects.
                Select(SelectFile);

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The null is cast so that the call resolves to the other overload. After loading, the
        /// selection is set again from the library id, replacing whatever the first overload
        /// picked.
        /// </summary>
        private bool LoadFiles(PMS_FileLibInfo SelectFileLib)
        {
            if (LoadFiles((PMS_IRefFile)null))
            {
                Select(SelectFileLib);

                return true;
            }
            else
                return false;
        }

        #endregion LoadData

        /// <summary>
        /// Runs after owner changes and IsLoadingMode changes, so loading waits until both
        /// conditions hold.
        /// </summary>
        private void DecideToLoad()
        {
            //14.12.2012 - RefFileOwner могут не сразу заполнять, поэтому в сеттерах Ref...Owner данный метод не вызываем, а воспользуемся IsLoadingMode
            if (FileOwner != null && IsLoadingMode)
                LoadFiles((PMS_IRefFile)null);
        }

        /// <summary>
        /// A null argument leaves the current selection as it is.
        /// </summary>
        public void Select(PMS_IRefFile selectFile)
        {
            if(selectFile != null)
                Select(selectFile.Id);
        }

        /// <summary>
        /// When no row matches, SelectedFile becomes null. FileList must already be loaded, because
        /// Where throws on a null source; outside callers can check WasLoadedSuccessful first.
        /// </summary>
        public void Select(int idRefFile)
        {
            SelectedFile = FileList.Where(i => i.Id == idRefFile)
                .FirstOrDefault();

            if (SelectedFile != null)
                FilesGrid.ScrollIntoView(SelectedFile);
        }

        /// <summary>
        /// A null library entry clears the selection. Otherwise the first row whose IdFileLib
        /// equals the entry's Id is selected.
        /// </summary>
        private void Select(PMS_FileLibInfo selectFileLib)
        {
            SelectedFile = selectFileLib != null 
                ? FileList.Where(i => i.IdFileLib == selectFileLib.Id)
                .FirstOrDefault()
                : null;

            if (SelectedFile != null)
                FilesGrid.ScrollIntoView(SelectedFile);
        }

        #region Command Event Handlers

        private void cmdOpenFile_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedFile == null)
                return;

            Shared.FileManager.OpenFile(SelectedFile.File);
        }

        private void cmdDownloadFile_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedFile == null)
                return;

            Shared.FileManager.DownloadFile(SelectedFile.File);
        }

        /// <summary>
        /// LoadFiles is handed to the upload form; this handler does not reload the list after the
        /// dialog closes.
        /// </summary>
        private void cmdAdd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            FileUploadForm FileWin = new FileUploadForm(FileOwner, LoadFiles);
            FileWin.ShowDialog();
        }

        private void cmdAddFromLib_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // если загружали файлы при выборе из справочника, то сохранение, родительского вкладочного элемента Expanded-а, произойдет до загрузки самих данных, поэтому необходимо принудительно сохранить Expanded-у-а перед загрузкой данных
            if (SaveExpandedSettings != null)
                SaveExpandedSettings();

            FileLibraryForm FileWin = new FileLibraryForm
                (
                FileLibraryForm.FileLibPanelMode.Selecting, false, FileLibTabsType.MaterialCatalogs,
                OnSelectFileFromLibForAdding
                );
            FileWin.ShowDialog();

            // Reloads whatever the dialog did. Passing LastSelectedFile still allows a fallback to
            // SelectedFile if it is null.
            LoadFiles(LastSelectedFile);
        }

        /// <summary>
        /// Hands the underlying File to the form rather than the owner, so the existing file is
        /// edited and not a new one added.
        /// </summary>
        private void cmdEdit_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedFile == null)
                return;

            FileUploadForm FileWin = new FileUploadForm(SelectedFile.File, LoadFiles);
            FileWin.ShowDialog();    
        }

        private void cmdDel_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedFile == null)
                return;

            // The reload passes null, so the selection falls back to the deleted row. Its Id no
            // longer matches any row, so SelectedFile ends up null.
            if (RefFileManager.DeleteFile(SelectedFile))
                LoadFiles((PMS_IRefFile)null);
        }

        private void cmdIncludeInTempl_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (SelectedFile == null)
                return;

            // The cast to IPMS_EntityObeyTemplate is allowed because cmdIncludeInTempl_CanExecute
            // enables the command only for such owners.
            if (RefFileManager.IncludeInTempl(SelectedFile as PMS_IRefEntityFile, (this.FileOwner as IPMS_EntityObeyTemplate).TEntity))
                LoadFiles((PMS_IRefFile)null);
        }

        #endregion Command Event Handlers

        /// <summary>
        /// Opens the selected file directly without going through the command, so no CanExecute
        /// check applies.
        /// </summary>
        private void FilesGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SelectedFile == null)
                return;

            Shared.FileManager.OpenFile(SelectedFile.File);
        }

        #region DependencyProperty Event Handlers

        /// <summary>
        /// The order matters. The old selection is saved only if there was a previous owner. The
        /// list is cleared before a possible reload, and visibility is recomputed last.
        /// </summary>
        private static void FileOwnerProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // нужно сохранить выбранный ранее файл, для повторного выбора после смены владельца (при сохранении нового объекта, ID не меняется)

            if(e.OldValue != null)
                ((FileListPanel)obj).LastSelectedFile = ((FileListPanel)obj).SelectedFile;
            
            ((FileListPanel)obj).FileList = null;
            ((FileListPanel)obj).DecideToLoad();
            ((FileListPanel)obj).DeclareOwner();
        }

        private static void IsLoadingModeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((FileListPanel)obj).DecideToLoad();
        }

        private static void CanEditingProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((FileListPanel)obj).SetComponetsVisiblity();
        }

        #endregion DependencyProperty Event Handlers

        /// <summary>
        /// Used as the library dialog's callback. After a successful add, the list is reloaded with
        /// the new file selected through its library id, and true is returned. Otherwise false is
        /// returned.
        /// </summary>
        private bool OnSelectFileFromLibForAdding(PMS_FileLibInfo selectFile)
        {
            if (RefFileManager.AddFileFromLib(selectFile, FileOwner, false))
            {
                LoadFiles(selectFile);

                return true;
            }

            return false;
        }

        #region CanExecute Event Handlers

        private void cmdOpenFile_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SelectedFile != null;
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||. Template owners always qualify, Object owners need
        /// state NormalOnlyEdit, and other types must not be in NormalOnlyUse. Example: a Job in
        /// NormalOnlyEdit is allowed, and an Object in NormalOnlyUse is refused.
        /// </summary>
        private void cmdAdd_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanEditing
                && HasAccessOnModify
                //Документа нет и CanEditing не имеет смысла
                && FileOwner != null
                &&
                (
                        FileOwner.IsTemplateEntity
                        ||
                    FileOwner.EntityType == EntityTypeVariant.Object
                    && FileOwner.State == DBServices.UsualEntity.EntityState.NormalOnlyEdit
                        ||
                    FileOwner.EntityType != EntityTypeVariant.Object
                    && FileOwner.State != DBServices.UsualEntity.EntityState.NormalOnlyUse
                );
        }

        /// <summary>
        /// Uses the same owner rule as Add, with the added requirement that CanAddFromLib is set.
        /// </summary>
        private void cmdAddFromLib_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanEditing
                && HasAccessOnModify
                && CanAddFromLib
                //Документа нет и CanEditing не имеет смысла
                && FileOwner != null
                &&
                (
                        FileOwner.IsTemplateEntity
                        ||
                    FileOwner.EntityType == EntityTypeVariant.Object
                    && FileOwner.State == DBServices.UsualEntity.EntityState.NormalOnlyEdit
                        ||
                    FileOwner.EntityType != EntityTypeVariant.Object
                    && FileOwner.State != DBServices.UsualEntity.EntityState.NormalOnlyUse
                );
        }

        /// <summary>
        /// Checks the state of the underlying File, not of the reference row, so SelectedFile.File
        /// must be non-null here.
        /// </summary>
        private void cmdEdit_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanEditing
                && HasAccessOnModify
                && SelectedFile != null
                && 
                (
                    SelectedFile.File.State == DBServices.UsualEntity.EntityState.NormalOnlyEdit
                );
        }

        /// <summary>
        /// Template-level file references qualify directly. An entity file reference qualifies only
        /// if it does not come from a template. In both cases the reference itself must be in state
        /// NormalOnlyEdit.
        /// </summary>
        private void cmdDel_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanEditing
                && HasAccessOnModify
                && SelectedFile != null
                && 
                (
                    (SelectedFile is PMS_IRefTemplEntityFile || !(SelectedFile as PMS_IRefEntityFile).IsUseTemplate)
                    &&
                    (
                        SelectedFile.State == DBServices.UsualEntity.EntityState.NormalOnlyEdit
                    )
                );
        }

        /// <summary>
        /// Allowed only for a usable entity-level file that is not already taken from a template,
        /// when the owner follows a template and the user may manage templates.
        /// </summary>
        private void cmdIncludeInTempl_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanEditing
                && HasAccessOnModify
                && SelectedFile != null && SelectedFile.CanBeUse
                && Shared.Module.UserAccess != null
                && Shared.Module.UserAccess.IsTemplateEditor_manage
                && SelectedFile is PMS_IRefEntityFile && !(SelectedFile as PMS_IRefEntityFile).IsUseTemplate
                && FileOwner is IPMS_EntityObeyTemplate && (this.FileOwner as IPMS_EntityObeyTemplate).IsUseTemplate;
        }

        #endregion CanExecute Event Handlers
        
        #region View

        /// <summary>
        /// The clicked button's DataContext is the grid row. The popup opens only when LoadData
        /// reports success.
        /// </summary>
        private void BtnView_Click(object sender, RoutedEventArgs e)
        {            
            PMS_IRefFile Rec = ((FrameworkElement)sender).DataContext as PMS_IRefFile;

            refFileDataPanel.CurrentRefFile = Rec;
            popupForView.IsOpen = refFileDataPanel.LoadData();
        }

        #endregion View

        /// <summary>
        /// If the owner already has a proposal on create, only a message is shown: one for Object
        /// owners, one for Job owners, and nothing for other types.
        /// </summary>
        private void BtnProposeItemOnCreate_Click(object sender, RoutedEventArgs e)
        {
            
            PMS_IRequiredAcceptByCompanyInFact TmpReq = ((FrameworkElement)sender).DataContext as PMS_IRequiredAcceptByCompanyInFact;

            if (FileOwner.HasProposeItemOnCreate)
            {
                if (FileOwner is PMS_Object)
                    MsgInformation.Show(PMSModule.Properties.ResourcesMsg.mProposeFileFirstProposetForObj);
                else if (FileOwner is PMS_Job)
                    MsgInformation.Show(PMSModule.Properties.ResourcesMsg.mProposeFileFirstProposetForJob);
            }
            else
            {
                PMSModule.Forms.Fleet.VesselCatalogue.Propositions.EntityAcceptForm TmpForm = new Forms.Fleet.VesselCatalogue.Propositions.EntityAcceptForm(TmpReq);

                // If the form cannot accept the entity, it is never shown.
                if (!TmpForm.CouldAcceptEntity)
                    return;

                TmpForm.ShowDialog();

                // Reloads only when the form processed the entity. The row is selected again
                // through the as-cast, which falls back to the current selection if it yields
                // null.
                if (TmpForm.WasEntityProcessed)
                    LoadFiles(TmpReq as PMS_IRefFile);
            }
        }
    }
}
