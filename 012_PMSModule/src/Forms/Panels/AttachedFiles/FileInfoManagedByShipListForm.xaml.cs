/*
 * Edits a list of ship-managed attached files through an overlay that sits over
 * attachedFilesPanel. The panel owns the list and raises AddNewFile or EditExistedFile. Each
 * handler sets Action and EditFile, then StartModify shows the overlay. The buttons hand the
 * result back to the panel through AddNewFileToList or SaveExistedFile, and EndModify hides the
 * overlay again. EditFile and validatorForFile are the state shared by all of these steps, so
 * StartModify must run before any button handler uses EditFile.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using BaseLib.Services;
using DBServices;
using Resources.Properties;
using Resources.Validators;

namespace PMSModule.Forms.Panels.AttachedFiles
{
    public partial class FileInfoManagedByShipListForm
    {
        #region Helpe fields
            /// <summary>
            /// Wraps HasNotFileUploaded and is the DataContext of errorFileBorder, which is where
            /// its message appears; StartModify clears it each time the overlay opens.
            /// </summary>
            private ManagedValidator validatorForFile;
        #endregion

        #region Зависимые свойства

        #region Action - Тип действия

        /// <summary>
        /// Add while a new file is being entered, Edit for an existing one, and None once EndModify
        /// closes the overlay.
        /// </summary>
        public static DependencyProperty ActionProperty =
            DependencyProperty.Register("Action", typeof(ActionMode), typeof(FileInfoManagedByShipListForm), new FrameworkPropertyMetadata(ActionMode.None)); // Тип действия

        public ActionMode Action // Тип действия
        {
            get { return (ActionMode)GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        #endregion

        #region EditFile - Редактируемый файл

        /// <summary>
        /// EndModify does not clear this, so after the overlay closes it still holds the last
        /// edited object.
        /// </summary>
        public static DependencyProperty EditFileProperty =
            DependencyProperty.Register("EditFile", typeof(PMS_FileInfoManagedByShip), typeof(FileInfoManagedByShipListForm), new FrameworkPropertyMetadata(null)); // Редактируемый файл

        public PMS_FileInfoManagedByShip EditFile // Редактируемый файл
        {
            get { return (PMS_FileInfoManagedByShip)GetValue(EditFileProperty); }
            set { SetValue(EditFileProperty, value); }
        }

        #endregion

        #endregion
      
        #region Конструкторы
        public FileInfoManagedByShipListForm(ObservableCollection<PMS_FileInfoManagedByShip> attachedFiles)
        {
            InitializeComponent();
            errorFileBorder.DataContext = validatorForFile = new ManagedValidator(HasNotFileUploaded);
            
            // The form keeps no reference to the collection, so every list change goes through the
            // panel's methods.
            attachedFilesPanel.FileList = attachedFiles;
            attachedFilesPanel.AddNewFile += attachedFilesPanel_AddNewFile;
            attachedFilesPanel.EditExistedFile += attachedFilesPanel_EditExistedFile;

        }
        #endregion

        #region Обработчики событий

        #region attachedFilesPanel_AddNewFile - Добавление нового файла
        /// <summary>
        /// Also called by BtnAply_Click after a successful add, so each call replaces EditFile with
        /// a fresh entity and reopens a clean overlay.
        /// </summary>
        private void attachedFilesPanel_AddNewFile()
        {
            Action = ActionMode.Add;

            EditFile = new PMS_FileInfoManagedByShip();
            PMSModuleManager.SetChangeInfoForNewEntity(EditFile);
            // Change info is set on the nested File object as well as on the entity itself.
            PMSModuleManager.SetChangeInfoForNewEntity(EditFile.File);

            this.StartModify();
        }
        #endregion

        #region attachedFilesPanel_EditExistedFile - Редактирование существующего файла
        private void attachedFilesPanel_EditExistedFile(PMS_FileInfoManagedByShip file)
        {
            Action = ActionMode.Edit;

            // Work happens on the object returned by CreateCopyFromThis, not on the list item; the
            // panel receives it only when Save calls SaveExistedFile.
            EditFile = (PMS_FileInfoManagedByShip)file.CreateCopyFromThis();

            this.StartModify();
        }
        #endregion

        #endregion

        #region Методы

        #region HasNotFileUploaded - Файл не был загружен с диска
        // Файл не был загружен с диска
        bool HasNotFileUploaded(out string errorText)
        {
            // The result is inverted: true means an error, and errorText then holds the message
            // asking the user to select a file.
            errorText = null;

            if (EditFile.IsFileDataUploaded)
                return false;

            errorText = global::Resources.Properties.Resources.txtSelectFile;
            return true;
        }
        #endregion

        #region StartModify - Начало редактирования
        void StartModify()
        {
            validatorForFile.ClearError();
            this.txtFilePath.Clear();
            overlayPanel.Visibility = Visibility.Visible;
        }
        #endregion

        #region EndModify - Окончание редактирования
        void EndModify()
        {
            overlayPanel.Visibility = Visibility.Collapsed;
            Action = ActionMode.None;

        }
        #endregion

        #region Save - Сохранение изменений
        private bool Save()
        {
            // The file validator is not run here, so editing an existing entry does not require a
            // new upload.
            if (EditPanel.HasErrors(false))
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            attachedFilesPanel.SaveExistedFile(EditFile);
            return true;
        }
        #endregion

        #region Add - Добавление нового файла в список
        private bool Add()
        {
            // The non-short-circuit | runs both checks even when the first fails, so both sets of
            // error markers are shown together.
            if (validatorForFile.Validate() | EditPanel.HasErrors(true))
            {
                UIMessager.Services.Message.MsgError.Show(UIMessager.Properties.Resources.mErIncorrectInputDate);
                return false;
            }

            attachedFilesPanel.AddNewFileToList(EditFile);
            return true;
        }
        #endregion

        #endregion

        #region Обработчики нажатия на кнопки

        #region BtnAply_Click
        private void BtnAply_Click(object sender, RoutedEventArgs e)
        {
            // Apply adds the file and at once starts the next new one, keeping the overlay open.
            if (Add())
                attachedFilesPanel_AddNewFile();
        }
        #endregion

        #region BtnAdd_Click
        private void BtnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Add keeps the overlay open when validation fails, so the user can correct the input.
            if (Add())
                EndModify();
        }
        #endregion

        #region BtnSave_Click
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            if (Save())
                EndModify();
        }
        #endregion

        #region BtnBrowser_Click
        private void BtnBrowser_Click(object sender, RoutedEventArgs e)
        {
            string filePath = Shared.FileManager.BrowserAndThenUploadSelectFile(EditFile);
            // A null path means nothing was selected, so the text box keeps its previous value.
            if (filePath != null)
                txtFilePath.Text = filePath;
        }
        #endregion

        #region BtnCancel_Click
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is passed to the panel, so the list keeps its previous state.
            EndModify();
        }
        #endregion

        #endregion
    }
}
