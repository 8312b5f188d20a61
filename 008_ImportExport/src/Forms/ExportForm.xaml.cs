/*
 * Runs the company-side export of a data packet for one chosen ship. On load, the ship list fills
 * the combo box. The browse button proposes a file name built from the ship name, today's date and
 * the export extension. The export button first shows the packet for review in a modal form. Only
 * if the user confirms does it write the file, record the export, add the packet to the journal
 * and refresh the active tab. Changing the ship clears the chosen path, so the file picked for one
 * ship is not kept for another.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ImportExport.Services;
using BaseLib;
using Microsoft.Win32;
using DBServices;
using DBServices.UsualEntity;
using Resources.Validators;
using UIMessager.Services.Message;
using UIMessager.Services;
using ImportExport.Properties;
using UIMessager.Forms;

namespace ImportExport.Forms
{
    /// <summary>
    /// Логика взаимодействия для ExportForm.xaml
    /// </summary>
    public partial class ExportForm : Window
    {
        public ExportForm()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The first ship is selected straight away, so export can start without touching
                // the combo box; this indexing expects the list to hold at least one ship.
                var ships = Ship.GetAll(false,false,false);

                comboShip.ItemsSource = ships;
                comboShip.SelectedItem = ships[0];
                // The path box gets its own binding context, which the validation check in the
                // export handler later reads.
                txtPath.DataContext = new BaseLib.SimpleTextField();
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                // The window is closed before the message is shown, so a failed load never leaves
                // an empty form open behind the error.
                Close();
                ex.Show();
            }
            catch (Exception ex)
            {
                Close();
                new UserMsg().Show(MsgError.BaseType.erLoadingData, ex, true);
            }
            
        }


        private void BtnBrowser_Click(object sender, RoutedEventArgs e)
        {



            // Without a selected ship there is no name to build the default file name from, so the
            // dialog is not opened.
            if (comboShip.SelectedItem != null)
            {

                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                Ship ship = (Ship)comboShip.SelectedItem;

                // For a ship named Alpha this gives "to Alpha " followed by today's short date and
                // the export extension.
                string shortFileName = string.Format("to {0} {1}{2}", ship.Name, new Converters.ToStringFormat.DateToShortDateStringConverter().Convert(DateTime.Today, null, null, null), Module.COMP_EXPORT_EXTENTION);

                saveFileDialog.FileName = shortFileName;
                saveFileDialog.DefaultExt = Module.COMP_EXPORT_EXTENTION;
                saveFileDialog.Filter = string.Format("Company Export Packet ({0})|*{0}", Module.COMP_EXPORT_EXTENTION);

                if (saveFileDialog.ShowDialog() == true)
                {

                    // Only a confirmed dialog changes the path; cancelling keeps whatever was
                    // there before.
                    txtPath.Text = saveFileDialog.FileName;
                }

            }

        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {

            // A path box with validation errors stops the export before any export manager is
            // created.
            if (ValidateHelper.HasErrors(txtPath, true))
            {
                MsgError.Show(Properties.Resources.mNeedSelectExportFile);
                return;
            }

            if (comboShip.SelectedItem != null)
            {
                ProgressForm progress = null;
                try
                {

                    Ship ship = (Ship)comboShip.SelectedItem;
                    CompanyExportManager expManager = new CompanyExportManager(ship);

                    // The packet is shown modally for review, and nothing is written unless the
                    // user confirms there.
                    ExportPacketForm infoForm = new ExportPacketForm(expManager.Packet, ExportPacketForm.Action.ViewForExportData);
                    infoForm.ShowDialog();
                    if (infoForm.ContinueExport)
                    {
                        // The progress window is shown without blocking, and export then runs on
                        // the UI thread.
                        progress = new ProgressForm();
                        progress.Show();
                        expManager.Export(txtPath.Text);

                        //сохранение об экспорте
                        expManager.SaveExportChanges();
                        
                        //Сообщение о результате
                        MsgInformation.Show(string.Format(Properties.Resources.mExportOk, txtPath.Text));

                        // A failed journal save is reported separately and does not undo the file
                        // or the saved export changes.
                        bool isSaveToJournal = expManager.SavePacketToJournal();
                        if (!isSaveToJournal)
                            MsgError.Show(Properties.Resources.erSaveToJournal);

                        //Обновление отображаемых данных
                        Module.ReloadInspectionsDataOnActiveTab();

                        progress.Close();
                    }
                }
                catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
                {
                    ex.Show();
                }
                catch (Exception ex)
                {
                    new UserMsg().Show("erExportFailed", ex, true);
                }
                finally
                {
                    // This also closes the progress window when an exception skips the close
                    // inside the try block.
                    if (progress != null) progress.Close();
                }

            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void comboShip_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            txtPath.Text = "";
        }
    }
}
