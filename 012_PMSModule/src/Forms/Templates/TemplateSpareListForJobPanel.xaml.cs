/*
 * User control with two bindable bool dependency properties, IsMaximazedMode and CanEditing, both
 * false by default and registered without change callbacks.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Templates
{
  /// <summary>
  /// Interaction logic for TemplateSpareListForJobPanel.xaml
  /// </summary>
  public partial class TemplateSpareListForJobPanel : UserControl
  {
    public static DependencyProperty IsMaximazedModeProperty;
    public static DependencyProperty CanEditingProperty;

    public bool IsMaximazedMode
    {
      get { return (bool)GetValue(IsMaximazedModeProperty); }
      set { SetValue(IsMaximazedModeProperty, value); }
    }

    public bool CanEditing
    {
      get { return (bool)GetValue(CanEditingProperty); }
      set { SetValue(CanEditingProperty, value); }
    }


    public TemplateSpareListForJobPanel()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Registers both properties once for the type, before any instance exists; the registered
    /// names match the CLR wrapper properties, which is how XAML bindings find them.
    /// </summary>
    static TemplateSpareListForJobPanel()
    {
      FrameworkPropertyMetadata FPM = new FrameworkPropertyMetadata(false);
      IsMaximazedModeProperty = DependencyProperty.Register("IsMaximazedMode", typeof(bool), typeof(TemplateSpareListForJobPanel), FPM);


      FPM = new FrameworkPropertyMetadata(false);
      CanEditingProperty = DependencyProperty.Register("CanEditing", typeof(bool), typeof(TemplateSpareListForJobPanel), FPM);
    }
  }
}
