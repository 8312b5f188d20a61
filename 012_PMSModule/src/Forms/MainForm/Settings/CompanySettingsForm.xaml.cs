/*
 * Code-behind for the company settings window; it only loads its XAML markup and adds no logic.
 */
using System.Windows;
using System.Windows.Controls;
using PMSModule.ViewModels.MainForm;

namespace PMSModule.Forms.MainForm.Settings
{
  /// <summary>
  /// Interaction logic for CompanySettingsForm.xaml
  /// </summary>
  public partial class CompanySettingsForm : Window
  {
    public CompanySettingsForm()
    {
      InitializeComponent();
    }
  }
}
