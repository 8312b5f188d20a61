/*
 * Dialog around a files panel for one owner entity: it passes the notification flag, edit right,
 * owner and optional settings callback to the panel, and closes itself on load when the panel
 * reports that its data did not load.
 */
using BaseLib.Services;
using DBServices;
using PMSModule.Properties;
using System;
using System.Windows;
using UIMessager.Services.Message;

namespace PMSModule.Forms.FileLibrary
{
    public partial class FileListForm : Window
    {
        public FileListForm(PMS_IChangingEntityExpansion FilesOwner, Boolean CanEditing, Boolean NotifyOnlyAboutSparesNeedConfirmForIncludeInLib, Action SaveExpandedSettings = null)
        {
            InitializeComponent();
            FilesPanel.NotifyOnlyAboutFileNeedConfirmForIncludeInLib = NotifyOnlyAboutSparesNeedConfirmForIncludeInLib;
            FilesPanel.CanEditing = CanEditing;
            FilesPanel.FileOwner = FilesOwner;
            FilesPanel.SaveExpandedSettings += SaveExpandedSettings;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if(!FilesPanel.WasLoadedSuccessful) Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
