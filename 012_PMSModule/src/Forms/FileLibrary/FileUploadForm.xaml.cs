/*
 * Window that hosts a FileUploadPanel in either add or edit mode, chosen by which public
 * constructor is used. Both chain to the private constructor, which hooks the panel's FinishWork
 * to Close, so the panel's Add, Save and Cancel buttons close the window. A close is cancelled
 * while the panel reports unfinished work.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using DBServices;
using DBServices.PMS;
using BaseLib.Services;

using Resources;
using Shared.Services;
using UIMessager.Services.Message;

namespace PMSModule.Forms.FileLibrary
{
    /// <summary>
    /// Interaction logic for FileUploadForm.xaml
    /// </summary>
    public partial class FileUploadForm : Window
    {

        #region Properties
        /// <summary>
        /// Stored on the panel, which uses it to decide what a pending close must complete.
        /// </summary>
        private ActionMode Action
        {
            get { return FilePanel.Action; }
            set { FilePanel.Action = value; }
        }
        //--
        private bool IsLoadedSuccessful { get; set; }
        #endregion




        //--
        private FileUploadForm()
        {
            InitializeComponent();

            FilePanel.FinishWork += new FileUploadPanel.OnFinishPanelWork(Close);
        }

        public FileUploadForm(PMS_IChangingEntityExpansion fileOwner,
            FileUploadPanel.RefreshMethodAfterAdding RefreshMethod) : this()
        {
            FilePanel.RefreshFileListAfterAdding += RefreshMethod;
            //
            Action = ActionMode.Add;

            FilePanel.GetReadyForAddingTo(fileOwner);

            IsLoadedSuccessful = true;
        }

        public FileUploadForm(PMS_FileLibInfo file,
            FileUploadPanel.RefreshMethodAfteSaving RefreshMethod) : this()
        {
            FilePanel.RefreshFileListAfterSaving += RefreshMethod;
            //
            Action = ActionMode.Edit;

            // A false result, when the file cannot be reloaded, makes Window_Loaded close the
            // window at once. That close passes the Closing check because CurrentFile is null in
            // edit mode.
            IsLoadedSuccessful = FilePanel.GetReadyForEditing(file);
        }



       
        //--------------
        #region Handles -- Window

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!IsLoadedSuccessful) Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = FilePanel.CheckFinishUserWork();
        }
        #endregion
    }
}
