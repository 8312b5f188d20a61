/*
 * Lets the user pick a ship export packet file and import it into the local data. BtnBrowser_Click
 * fills txtPath, and BtnImport_Click then runs the steps in order. It validates the path box,
 * builds a CompanyImportManager for the file and checks that the file is valid and that its
 * questionnaires pass. It then shows the packet in ImportPacketForm, and only if the user
 * continues does it import, save the packet to the journal and reload the active inspections tab.
 * Failures anywhere in that chain are caught and shown through UserMsg or the exception's own
 * Show.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using BaseLib;
using Microsoft.Win32;
using Resources.Validators;
using UIMessager;
using ImportExport.Services;
using ImportExport.Entities.Export;
using ImportExport.Entities.Import;

namespace ImportExport.Forms
{
    /// <summary>
    /// Interaction logic for ImportForm.xaml
    /// </summary>
    public partial class ImportForm : Window
    {
        public ImportForm()
        {
            InitializeComponent();
        }

        private void Window_Loaded( object sender, RoutedEventArgs e )
        {
            try
            {
                // The path box gets its own SimpleTextField as data context; BtnImport_Click later
                // checks txtPath with ValidateHelper.HasErrors before anything is read from the
                // file.
                txtPath.DataContext = new SimpleTextField();
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                this.Close();
                ex.Show();
            }
            catch (Exception ex)
            {
                this.Close();
                new UserMsg().Show( UIMessager.Services.Message.MsgError.BaseType.Error, ex, true );
            }
        }

        private void BtnBrowser_Click( object sender, RoutedEventArgs e )
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = Module.SHIP_EXPORT_EXTENTION;
            // The extension constant fills both {0} slots, so the visible label and the "*"
            // pattern always name the same extension.
            dlg.Filter = string.Format( "Ship Export Packet ({0})|*{0}", Module.SHIP_EXPORT_EXTENTION );

            // ShowDialog returns a nullable bool, so both false and null count as cancel and leave
            // txtPath unchanged.
            if (dlg.ShowDialog() == true)
            {
                txtPath.Text = dlg.FileName;
            }
        }
        private void BtnImport_Click( object sender, RoutedEventArgs e )
        {
            // A path box that fails validation stops the import here with a message; no
            // CompanyImportManager is created.
            if ( global::Resources.Validators.ValidateHelper.HasErrors(txtPath, true) )
            {
                UIMessager.Services.Message.MsgError.Show( Properties.Resources.mNeedSelectImportFile );
            }
            else
            {
                // Declared outside the try so the finally block can close it when Import or the
                // journal save throws after it was shown.
                UIMessager.Forms.ProgressForm progressForm = null;
                try
                {
                    CompanyImportManager import = new CompanyImportManager( txtPath.Text );

                    if (import.IsValidFile)
                    {
                        // The questionnaire check runs before the preview; any non-empty text
                        // aborts with that text, and the finally block then sees progressForm
                        // still null.
                        string questionnaireErrorText = import.CheckQuestionnaires();
                        if (!string.IsNullOrEmpty( questionnaireErrorText ))
                        {
                            UIMessager.Services.Message.MsgError.Show( questionnaireErrorText );
                            return;
                        }

                        ImportPacketForm form = new ImportPacketForm( import.Packet, ImportPacketForm.Action.ViewForImportData );
                        form.ShowDialog();
                        // ContinueImport comes from the preview dialog; when it is false nothing
                        // is imported and no message is shown.
                        if (form.ContinueImport)
                        {
                            progressForm = new UIMessager.Forms.ProgressForm( Properties.Resources.fImportForm );
                            progressForm.Show();

                            import.Import();

                            UIMessager.Services.Message.MsgInformation.Show( Properties.Resources.mImportOk );

                            // The import has already been done and reported at this point, so a
                            // failed journal save only adds the erSaveToJournal message.
                            bool saveOk = import.SavePacketToJournal();
                            if (!saveOk)
                                UIMessager.Services.Message.MsgError.Show( Properties.Resources.erSaveToJournal );

                            Module.ReloadInspectionsDataOnActiveTab();

                            progressForm.Close();
                        }
                    }
                    else
                    {
                        // Reached when IsValidFile is false; the None reason shows nothing at all.
                        switch (import.BadPacketReason)
                        {
                            case CompanyImportManager.BadPacketReasonType.None:
                                break;
                            case CompanyImportManager.BadPacketReasonType.IncorrectShip:
                                UIMessager.Services.Message.MsgError.Show( Properties.Resources.erBadShip );
                                break;
                            case CompanyImportManager.BadPacketReasonType.CorruptedPacket:
                                UIMessager.Services.Message.MsgError.Show( Properties.Resources.erInvalidImportFile );
                                break;
                        }
                    }
                }
                catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
                {
                    ex.Show();
                }
                catch (Exception ex)
                {
                    new UserMsg().Show( "erImportFailed", ex, true );
                }
                finally
                {
                    // Closes the progress window on every path once it exists, including when an
                    // exception was thrown.
                    if (progressForm != null) progressForm.Close();
                }
            }
        }
        private void Close_Click( object sender, RoutedEventArgs e )
        {
            this.Close();
        }
    }
}
