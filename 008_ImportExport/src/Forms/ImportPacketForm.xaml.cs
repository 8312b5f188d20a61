/*
 * Shows a ship packet's data in a window and records whether the user chose to go on with the
 * import. The constructor binds the packet to the panel and hides the export question unless the
 * form is opened to view import data. The continue and cancel buttons set the flag that
 * ContinueImport exposes, then close the window, so read the flag after it closes.
 */
using ImportExport.Entities.Import;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ImportExport.Forms
{
    /// <summary>
    /// Interaction logic for ImportPacketForm.xaml
    /// </summary>
    public partial class ImportPacketForm : Window
    {
        #region Public properties

        /// <summary>
        /// Stays false unless the continue button was clicked, including when the window is closed
        /// some other way.
        /// </summary>
        public bool ContinueImport { get { return _continue; } }

        #endregion


        #region Private fields

        private ShipPacket _packet;
        private bool _continue = false;

        #endregion


        #region Main initialization

        public ImportPacketForm(ShipPacket packet, Action action )
        {
            InitializeComponent();

            packetPanel.DataContext = packet;

            _packet = packet;

            if (action != Action.ViewForImportData)
                ExportQuestion.Visibility = System.Windows.Visibility.Hidden;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        #endregion


        #region Private methods

        private void BtnContinue_Click(object sender, RoutedEventArgs e)
        {
            _continue = true;

            this.Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            _continue = false;

            this.Close();
        }

        #endregion

        public enum Action
        {
            ViewForImportData,
            ViewFromJournal
        }
    }
}
