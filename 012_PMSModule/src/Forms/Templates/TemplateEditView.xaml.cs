/*
 * Window whose constructor only loads its XAML; the code here adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;

using Shared;
using DBServices;
using DBServices.PMS;

namespace PMSModule.Forms.Templates
{
  /// <summary>
  /// Interaction logic for TemplateEditView.xaml
  /// </summary>
  public partial class TemplateEditView : Window
  {
    public TemplateEditView()
    {
      InitializeComponent();
    }
  }
}
