/*
 * Edits one file entry: it either adds a new file reference to an owner or saves changes to an
 * existing file, and Action tells the two apart. In add mode CurrentFileRef holds the new
 * reference and CurrentFile is its File; in edit mode only CurrentFile is set. The buttons run the
 * add or save path and then raise the refresh events so the caller can update its list, while
 * FinishWork lets the host window close. The host calls CheckFinishUserWork when closing to decide
 * whether unsaved input blocks the close.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using DBServices;
using DBServices.PMS;
using Shared;
using Shared.Services;

using BaseLib.Services;
using Resources.Validators;

using UIMessager.Services.Message;

namespace PMSModule.Forms.FileLibrary
{
    /// <summary>
    /// Interaction logic for FileUploadPanel.xaml
    /// </summary>
    public partial class FileUploadPanel : UserControl
    {
        /// <summary>
        /// The panel ignores the return values of the refresh handlers.
        /// </summary>
        public delegate bool RefreshMethodAfterAdding(DBServices.PMS.PMS_IRefFile FileRef);
        public delegate bool RefreshMethodAfteSaving(PMS_FileLibInfo File);
        public delegate void OnFinishPanelWork();

        #region Events
        /// <summary>
        /// To update files list after created file 
        /// </summary>
        public event RefreshMethodAfterAdding RefreshFileListAfterAdding;
        /// <summary>
        /// To update files list after saved file 
        /// </summary>
        public event RefreshMethodAfteSaving RefreshFileListAfterSaving;

        /// <summary>
        /// Raised after a successful Add or Save and on Cancel; FileUploadForm closes itself when
        /// it is raised.
        /// </summary>
        public event OnFinishPanelWork FinishWork;
        #endregion



        #region Properties
        public static DependencyProperty ActionProperty;
        public ActionMode Action
        {
            get { return (ActionMode)this.GetValue(ActionProperty); }
            set { this.SetValue(ActionProperty, value); }
        }
        //-------------------------
        private DBServices.PMS.PMS_IRefFile CurrentFileRef { get; set; }
        //--
        public static DependencyProperty CurrentFileProperty;
        public PMS_FileLibInfo CurrentFile
        {
            get { return (PMS_FileLibInfo)this.GetValue(CurrentFileProperty); }
            set { this.SetValue(CurrentFileProperty, value); }
        }
        #endregion

        //--
        private ManagedValidator validatorForFile;




        //--
        static FileUploadPanel()
        {
            FrameworkPropertyMetadata metadataActionProperty = new FrameworkPropertyMetadata(ActionMode.None);
            ActionProperty = DependencyProperty.Register("Action", typeof(ActionMode), typeof(FileUploadPanel), metadataActionProperty);
            //--
            FrameworkPropertyMetadata metadataCurrentFileProperty = new FrameworkPropertyMetadata(null);
            CurrentFileProperty = DependencyProperty.Register("CurrentFile", typeof(PMS_FileLibInfo), typeof(FileUploadPanel), metadataCurrentFileProperty);
        }


        public FileUploadPanel()
        {
            InitializeComponent();
            // The validator reports an error until file data is uploaded, and the error border
            // binds to it.
            errorFileBorder.DataContext = validatorForFile = new ManagedValidator(HasNotFileUploaded);
        }


        #region Handles

        private void BtnBrowser_Click(object sender, RoutedEventArgs e)
        {
            string filename = FileManager.BrowserAndThenUploadSelectFile(CurrentFile);

            // A null name means nothing was chosen, so the path box keeps its text.
            if (filename != null) txtFilePath.Text = filename;
        }

        private void BtnAply_Click(object sender, RoutedEventArgs e)
        {
            if (Add())
            {
                if (RefreshFileListAfterAdding != null) RefreshFileListAfterAdding(CurrentFileRef);
                // Apply keeps the panel open: after adding, a fresh reference is created for the
                // same owner so the next file can be entered.
                GetReadyForAddingTo(CurrentFileRef.Owner as PMS_IChangingEntityExpansion);
            }
        }
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (AddingExecute())
            {
                if (FinishWork != null) FinishWork();
            }
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            if (SavingExecute())
            {
                if (FinishWork != null) FinishWork();
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (FinishWork != null) FinishWork();
        }
        #endregion


        #region Methods

        public void GetReadyForAddingTo(PMS_IChangingEntityExpansion fileOwner)
        {
            // Replaces the previous reference and file, then clears the file error and the path
            // box for a new entry.
            CurrentFileRef = RefFileManager.CreateRefFile(fileOwner);

            CurrentFile = CurrentFileRef.File;

            validatorForFile.ClearError();
            txtFilePath.Clear();
        }

        public bool GetReadyForEditing(PMS_FileLibInfo file)
        {
            // Reloads the file; null means it could not be loaded and makes the result false.
            CurrentFile = RefFileManager.ReloadfFile(file);
            return CurrentFile != null;
        }

        private bool HasNotFileUploaded(out string errorText)
        {
            errorText = null;
            if (CurrentFile.IsFileDataUploaded) return false;

            errorText = global::Resources.Properties.Resources.txtSelectFile;
            return true;
        }

        private bool Save(out bool WasSaved)
        {
            WasSaved = false;

            // Editing checks only the edit panel's fields, not the file validator.
            if (ValidateHelper.HasErrors(EditPanel))
            {
                {
                    MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                    return false;
                }
            }

            return RefFileManager.SaveFile(CurrentFile, out WasSaved);
        }

        private bool Add()
        {
            // The single | makes both checks run, so the file error and the field errors both show
            // even when the first check fails.
            if (validatorForFile.Validate() | ValidateHelper.HasErrors(EditPanel, true))
            {
                MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            return RefFileManager.AddNewRefFile(CurrentFileRef);
        }

        #endregion



        //------------------
        public bool CheckFinishUserWork()
        {
            // Moving focus off the edit fields lets bindings that update on lost focus push their
            // values before changes are checked.
            btnCancel.Focus();

            // Returns true, which cancels the close, only when there is unsaved work and Complate
            // returns false. Unsaved work in add mode is an unpersisted reference (Id 0 or below)
            // with some input; in edit mode it is a changed or invalid file. Because && binds
            // tighter than ||, the two modes are separate alternatives.
            return Action == ActionMode.Add
                && CurrentFileRef.Id <= 0
                && WasAddingRefFileChanged()
                || Action == ActionMode.Edit
                && CurrentFile != null
                && (CurrentFile.WasPropertiesValuesChanged
                    || ValidateHelper.HasErrors(EditPanel))
                ? !FormActionsCompletion.Complate(Action, AddingExecute, SavingExecute)
                : false;
        }

        protected bool WasAddingRefFileChanged()
        {
            return !IsFileEnteringEmpty();
        }
        public bool IsFileEnteringEmpty()
        {
            // Empty means no name, no description and no uploaded data; any one of these counts as
            // input.
            return string.IsNullOrEmpty(CurrentFile.FileName)
                && string.IsNullOrEmpty(CurrentFile.Description)
                && !CurrentFile.IsFileDataUploaded;
        }

        private bool AddingExecute()
        {
            if (Add())
            {
                if (RefreshFileListAfterAdding != null) RefreshFileListAfterAdding(CurrentFileRef);
                return true;
            }
            return false;
        }

        private bool SavingExecute()
        {
            bool WasSaved;

            if (Save(out WasSaved))
            {
                // The saving refresh is raised only when Save reports that something was actually
                // written.
                if (WasSaved && RefreshFileListAfterSaving != null) RefreshFileListAfterSaving(CurrentFile);
                return true;
            }
            return false;
        }
    }
}
