/*
 * Code-behind for the statistics settings window; it only loads its XAML markup and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;
using PMSModule.ViewModels.MainForm;

namespace PMSModule.Forms.MainForm.Settings
{
  /// <summary>
  /// Interaction logic for SettingsForStatistics.xaml
  /// </summary>
  public partial class SettingsForStatistics : Window
  {
    public SettingsForStatistics()
    {
      InitializeComponent();
    }
  }
}
