/*
 * Window whose constructor only loads its XAML; the code here adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;

using Shared;
using DBServices.PMS;

namespace PMSModule.Forms.Templates
{
  /// <summary>
  /// Interaction logic for TemplateGroupsView.xaml
  /// </summary>
  public partial class TemplateGroupsView : Window
  {
    public TemplateGroupsView()
    {
      InitializeComponent();
    }
  }
}
