/*
 * Shows a referenced file together with the library file it points to. Setting CurrentRefFile
 * fires a change callback that derives CurrentFile from the reference's File, or null when there
 * is no reference. LoadData then asks both objects to load their full change info and reports any
 * failure to the user instead of throwing.
 */
using DBServices.PMS;
using System;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using DBServices;


namespace PMSModule.Forms.FileLibrary
{
    /// <summary>
    /// Логика взаимодействия для FileDataPanel.xaml
    /// </summary>
    public partial class FileDataPanel : UserControl
    {
        public static DependencyProperty CurrentRefFileProperty
           = DependencyProperty.Register("CurrentRefFile", typeof(PMS_IRefFile), typeof(FileDataPanel), new FrameworkPropertyMetadata(null, CurrentRefFileProperty_OnChanged));
        /// <summary>
        /// Has no change callback, so CurrentFile can also be set directly without going through a
        /// reference.
        /// </summary>
        public static DependencyProperty CurrentFileProperty
         = DependencyProperty.Register("CurrentFile", typeof(PMS_FileLibInfo), typeof(FileDataPanel), new FrameworkPropertyMetadata(null));

        public PMS_IRefFile CurrentRefFile { get { return (PMS_IRefFile)GetValue(CurrentRefFileProperty); } set { SetValue(CurrentRefFileProperty, value); } }
        public PMS_FileLibInfo CurrentFile { get { return (PMS_FileLibInfo)GetValue(CurrentFileProperty); } set { SetValue(CurrentFileProperty, value); } }

        public FileDataPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Загрузить подробные данные о файле
        /// </summary>
        public bool LoadData()
        {
            try
            {
                // The reference is optional; without one, only CurrentFile loads its change info.
                if (CurrentRefFile != null)
                    CurrentRefFile.LoadFullChangeInfo(true);
                CurrentFile.LoadFullChangeInfo(true);
                return true;
            }
            catch (UserMsgException msgEx)
            {
                // Message exceptions carry their own user text and show it themselves.
                msgEx.Show();
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped in a simple error message for the user.
                new UserMsg().Show(MsgError.BaseType.Simple, ex, true);
            }
            // Reached only after a failure has already been shown, so callers need only check the
            // flag.
            return false;
        }

        /// <summary>
        /// Runs on every change, including a change to null, so CurrentFile always follows the
        /// reference's File.
        /// </summary>
        private static void CurrentRefFileProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as FileDataPanel).CurrentFile = (obj as FileDataPanel).CurrentRefFile != null
                                               ? (obj as FileDataPanel).CurrentRefFile.File
                                               : null;
        }

    }
}
