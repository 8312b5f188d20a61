/*
 * Shows the export or import journal for a date range and lets the user open or save a stored
 * packet. The journal type passed to the constructor stays fixed and decides the headings, which
 * packet form opens and which file extension is offered. Window_Loaded sets a default period and
 * loads once; later date changes reload through DataLoad. _periodLoaded keeps the date events
 * raised while that default is being set from loading early. View and Download both work on the
 * grid's selected record and use its PackageData.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using BaseLib;
using Microsoft.Win32;
using Resources;
using UIMessager;
using ImportExport.Services;
using ImportExport.Entities.Export;
using ImportExport.Entities.Import;

namespace ImportExport.Forms
{
    /// <summary>
    /// Interaction logic for JournalForm.xaml
    /// </summary>
    public partial class JournalForm : Window
    {
        /// <summary>
        /// Stays false until Window_Loaded has assigned both pickers, so the SelectedDateChanged
        /// events raised by those assignments return early.
        /// </summary>
        private bool _periodLoaded = false;
        /// <summary>
        /// Fixed at construction; selects the records GetRecords returns, the viewer form and the
        /// save dialog filter.
        /// </summary>
        private DBServices.JournalType _type;

        public JournalForm( DBServices.JournalType type )
        {
            InitializeComponent();

            _type = type;

            // Only the import journal renames the title, group box and date column; any other type
            // keeps the texts from the XAML.
            if (_type == DBServices.JournalType.Import)
            {
                this.Title = Properties.Resources.fImportJournal;
                groupBox.Header = Properties.Resources.fImportJournal;
                DateCol.Header = Properties.Resources.txtImportDate;
            }
        }

        private void Window_Loaded( object sender, RoutedEventArgs e )
        {
            try
            {
                DateTime date = DateTime.Today;
                // The start date is the configured number of months before today; with a setting
                // of 3, From is three months back and To is today.
                DateFrom.SelectedDate = date.AddMonths( -ModuleSettings.JournalPeriodMounth );
                DateTo.SelectedDate = date;

                // Set after both dates, then DataLoad runs exactly once for the default period.
                _periodLoaded = true;
                DataLoad();
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                this.Close();
            }
            catch (Exception ex)
            {
                new UserMsg().Show( UIMessager.Services.Message.MsgError.BaseType.Error, ex, true );
                this.Close();
            }
        }
        private void DatePeriod_SelectedDateChanged( object sender, SelectionChangedEventArgs e )
        {
            try
            {
                // A cleared picker also skips reloading, so the grid keeps its last results.
                if (!_periodLoaded || !DateFrom.SelectedDate.HasValue || !DateTo.SelectedDate.HasValue)
                    return;

                DataLoad();
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show( UIMessager.Services.Message.MsgError.BaseType.Error, ex, true );
            }
        }
        private void DataLoad()
        {
            // A missing date falls back to today; this matters for FilterByShip_SelectionChanged,
            // which calls DataLoad without checking the pickers.
            DateTime dateFrom = DateFrom.SelectedDate.HasValue ? DateFrom.SelectedDate.Value : DateTime.Today;
            DateTime dateTo = DateTo.SelectedDate.HasValue ? DateTo.SelectedDate.Value : DateTime.Today;

            // The grid source is replaced wholesale on each call, so the current selection is
            // dropped.
            PacketGrid.ItemsSource = DBServices.ExImJournalManager.GetRecords( _type, CommonProgrammInfo.ProjectName.IAA, dateFrom, dateTo );
        }

        private void FilterByShip_SelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            try
            {
                // Reloads with the current journal type and date period through DataLoad.
                DataLoad();
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show( UIMessager.Services.Message.MsgError.BaseType.Error, ex, true );
            }
        }

        private void btnView_Click( object sender, RoutedEventArgs e )
        {
            if (PacketGrid.SelectedItem != null)
            {
                try
                {
                    // Grid items come from GetRecords, so the selected item is read as a journal
                    // record whose PackageData holds the stored packet.
                    DBServices.IExImJournal packetInfo = (DBServices.IExImJournal)PacketGrid.SelectedItem;

                    // Export records hold company packets and open in ExportPacketForm; every
                    // other type is read as a ship packet and opened in ImportPacketForm, both in
                    // journal view mode.
                    if (_type == DBServices.JournalType.Export)
                    {
                        CompanyPacket packet = JournalManager.GetCompanyPacket( packetInfo.PackageData );

                        ExportPacketForm form = new ExportPacketForm( packet, ExportPacketForm.Action.ViewFromJournal );
                        form.ShowDialog();
                    }
                    else
                    {
                        ShipPacket packet = JournalManager.GetShipPacket( packetInfo.PackageData );

                        ImportPacketForm form = new ImportPacketForm( packet, ImportPacketForm.Action.ViewFromJournal );
                        form.ShowDialog();
                    }
                }
                catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
                {
                    ex.Show();
                }
                catch (Exception ex)
                {
                    new UserMsg().Show( UIMessager.Services.Message.MsgError.BaseType.Error, ex, true );
                }
            }
        }
        private void btnDownload_Click( object sender, RoutedEventArgs e )
        {
            if (PacketGrid.SelectedItem != null)
            {
                try
                {
                    DBServices.IExImJournal packetInfo = (DBServices.IExImJournal)PacketGrid.SelectedItem;

                    SaveFileDialog dlg = new SaveFileDialog();
                    // The stored package name is offered as the default file name.
                    string fileName = packetInfo.PackageName;
                    dlg.FileName = fileName;

                    // The filter matches the packet kind: company extension for the export
                    // journal, ship extension otherwise.
                    if (_type == DBServices.JournalType.Export)
                    {
                        dlg.DefaultExt = Module.COMP_EXPORT_EXTENTION;
                        dlg.Filter = string.Format( "Company Export Packet ({0})|*{0}", Module.COMP_EXPORT_EXTENTION );
                    }
                    else
                    {
                        dlg.DefaultExt = Module.SHIP_EXPORT_EXTENTION;
                        dlg.Filter = string.Format( "Ship Export Packet ({0})|*{0}", Module.SHIP_EXPORT_EXTENTION );
                    }

                    if (dlg.ShowDialog() == true)
                    {
                        // Writes the stored packet data to the chosen path; cancelling the dialog
                        // writes nothing.
                        JournalManager.SavePacketFromDBToFile( packetInfo.PackageData, dlg.FileName );
                    }
                }
                catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
                {
                    ex.Show();
                }
                catch (Exception ex)
                {
                    new UserMsg().Show( UIMessager.Services.Message.MsgError.BaseType.Error, ex, true );
                }
            }
        }
        private void PacketGrid_MouseDoubleClick( object sender, MouseButtonEventArgs e )
        {
            // Double-click reuses the View handler only when the View button is enabled and
            // visible, so hiding that button also disables double-click; the null arguments are
            // never read by btnView_Click.
            if (btnView.IsEnabled && btnView.Visibility == Visibility.Visible)
                btnView_Click( null, null );
        }
    }
}
