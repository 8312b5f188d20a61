/*
 * A window that hosts a panel of attached files and an overlay editor for adding or editing one
 * file entry. The constructor hands the shared collection to the panel and subscribes to its add
 * and edit requests. Each request sets Action, builds the EditFile being worked on and shows the
 * overlay through StartModify. The overlay buttons validate and pass EditFile back to the panel
 * (AddNewFileToList or SaveExistedFile), then EndModify hides the overlay and returns Action to
 * View. A ManagedValidator bound to the error border reports when no file content has been
 * uploaded.
 */
using BaseLib.Services;
using DBServices;
using DBServices.UsualEntity;
using PMSModule;
using Resources.Validators;
using Shared;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using UIMessager.Services.Message;

namespace PMSModule.Forms.Panels.AttachedFiles
{
    /// <summary>
    /// Логика взаимодействия для AttachedFilesForm.xaml
    /// </summary>
    public partial class AttachedFilesForm : Window
    {
        /// <summary>
        /// Defaults to View, the same mode EndModify restores when the overlay closes.
        /// </summary>
        public static DependencyProperty ActionProperty = DependencyProperty.Register("Action", typeof(ActionMode), typeof(AttachedFilesForm), new FrameworkPropertyMetadata(ActionMode.View));
        public static DependencyProperty EditFileProperty = DependencyProperty.Register("EditFile", typeof(PMS_IFileInfo), typeof(AttachedFilesForm), new FrameworkPropertyMetadata());

        ManagedValidator validatorForFile;

        public ActionMode Action
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        public PMS_IFileInfo EditFile
        {
            get { return (PMS_IFileInfo)GetValue(EditFileProperty); }
            set { SetValue(EditFileProperty, value); }
        }

        public AttachedFilesForm(ObservableCollection<PMS_IFileInfo> attachedFiles)
        {
            InitializeComponent();

            // The validator calls HasNotFileUploaded, which reads EditFile, so it can only be
            // validated after an add or edit request has set EditFile.
            errorFileBorder.DataContext = validatorForFile = new ManagedValidator(HasNotFileUploaded);

            attachedFilesPanel.FileList = attachedFiles;
            attachedFilesPanel.AddNewFile += attachedFilesPanel_AddNewFile;
            attachedFilesPanel.EditExistedFile += attachedFilesPanel_EditExistedFile;
        }

        //from attachedFilesPanel
        void attachedFilesPanel_AddNewFile()
        {
            Action = ActionMode.Add;
            EditFile = new PMS_FileInfoManagedByShip();
            // A new entry gets change info stamped on both the file-info entity and its File
            // content before editing starts.
            PMSModuleManager.SetChangeInfoForNewEntity((PMS_IChangingEntityExpansion)EditFile);
            PMSModuleManager.SetChangeInfoForNewEntity<PMS_IFileContent>(EditFile.File);
            StartModify();
        }

        void attachedFilesPanel_EditExistedFile(PMS_IFileInfo file)
        {
            Action = ActionMode.Edit;
            // Edits go to the object returned by CreateCopyFromThis, not to the panel's file; only
            // Save hands that object back through SaveExistedFile.
            EditFile = file.CreateCopyFromThis();
            StartModify();
        }

        /// <summary>
        /// Returns true when there is an error, meaning EditFile has no uploaded data, with the
        /// resource text as the message; otherwise returns false with a null message.
        /// </summary>
        bool HasNotFileUploaded(out string errorText)
        {
            errorText = null;

            if (EditFile.IsFileDataUploaded)
                return false;

            errorText = global::Resources.Properties.Resources.txtSelectFile;
            return true;
        }

        #region modify methods

        void StartModify()
        {
            // Clears the previous error and path text so each add or edit starts blank.
            validatorForFile.ClearError();
            txtFilePath.Clear();

            overlayPanel.Visibility = Visibility.Visible;
        }

        void EndModify()
        {
            overlayPanel.Visibility = Visibility.Collapsed;
            Action = ActionMode.View;
        }

        bool Save()
        {
            // Unlike Add, Save checks only the edit panel and not the uploaded-file validator.
            if (EditPanel.HasErrors(false))
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            attachedFilesPanel.SaveExistedFile(EditFile);
            return true;
        }

        bool Add()
        {
            // The non-short-circuit | runs both checks, so both can show their errors even when
            // the first one fails.
            if (validatorForFile.Validate() | EditPanel.HasErrors(true))
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            attachedFilesPanel.AddNewFileToList(EditFile);
            return true;
        }
        #endregion modify methods
        #region events

        void BtnAply_Click(object sender, RoutedEventArgs e)
        {
            // After a successful add this starts a fresh add with a new EditFile, keeping the
            // overlay open for the next entry.
            if (Add())
                attachedFilesPanel_AddNewFile();
        }

        void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // On failure the overlay stays open so the input can be corrected.
            if (Add())
                EndModify();
        }

        void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            if (Save())
                EndModify();
        }

        void BtnBrowser_Click(object sender, RoutedEventArgs e)
        {
            string filePath = FileManager.BrowserAndThenUploadSelectFile(EditFile, null, null);
            // A null result leaves the path box as it was.
            if (filePath != null)
                txtFilePath.Text = filePath;
        }

        void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // EditFile is dropped without being passed to the panel.
            EndModify();
        }
        #endregion events
    }
}
