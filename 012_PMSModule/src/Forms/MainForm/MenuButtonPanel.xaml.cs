/*
 * Code-behind for a menu button user control that only loads its XAML markup, so all of its
 * behaviour is defined in the markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using PMSModule.ViewModels;
using ViewModelBaseSolutions;
using PMSModule.ViewModels.MainForm;
using BaseLib;
using DBServices.PMS;
namespace PMSModule.Forms.MainForm
{
  /// <summary>
  /// Interaction logic for MenuButtonPanel.xaml
  /// </summary>
  public partial class MenuButtonPanel : UserControl
  {
    public MenuButtonPanel()
    {
      InitializeComponent();
    }

  }
}
