/*
 * Shows a company packet in a window and records whether the user chose to continue. The caller
 * reads ContinueExport after the window closes.
 */
using System.Windows;
using ImportExport.Entities.Export;
using ImportExport.Forms.Panels;

namespace ImportExport.Forms {
  public partial class ExportPacketForm: Window {

    public enum Action {
      ViewForExportData,
      ViewFromJournal
    }

    /// <summary>
    /// True only after the Continue button closes the window; Cancel, or closing the window any
    /// other way, leaves it false.
    /// </summary>
    public bool ContinueExport {
      get {
        return _continue;
      }
    }
    private bool _continue = false;
    private CompanyPacket _packet;

    public ExportPacketForm(CompanyPacket packet, Action action) {
      InitializeComponent();

      packetPanel.DataContext = packet;
      _packet = packet;

      // The export question and its buttons are hidden for every action except ViewForExportData,
      // so journal viewing only displays the packet.
      if (!(action == Action.ViewForExportData))
        ExportQuestion.Visibility = Visibility.Collapsed;
    }

    private void Window_Loaded(object sender, RoutedEventArgs e) {
    }
    private void BtnContinue_Click(object sender, RoutedEventArgs e) {
      _continue = true;
      Close();
    }
    private void BtnCancel_Click(object sender, RoutedEventArgs e) {
      _continue = false;
      Close();
    }
  }
}
