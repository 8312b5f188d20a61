/*
 * Code-behind for the statistics settings user control that only loads its XAML markup, so any
 * behaviour lives in the markup.
 */
using System.Windows;
using System.Windows.Controls;
using DBServices.PMS;
using BaseLib;
using PMSModule.ViewModels.MainForm;
using PMSModule.ViewModels;
using Shared.Vessels;

namespace PMSModule.Forms.MainForm.Settings
{
  /// <summary>
  /// Interaction logic for SettingsForStatisticsPanel.xaml
  /// </summary>
  public partial class SettingsForStatisticsPanel : UserControl
  {
    public SettingsForStatisticsPanel()
    {
      InitializeComponent();
    }
  }
}
