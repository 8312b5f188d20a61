/*
 * User control with two bindable bool dependency properties, IsMaximazedMode and CanEditing, both
 * false by default; only IsMaximazedMode is registered with a change callback.
 */
using System.Windows;
using System.Windows.Controls;

using DBServices.PMS;

namespace PMSModule.Forms.Templates
{
  /// <summary>
  /// Interaction logic for TemplateFileListForJobPanel.xaml
  /// </summary>
  public partial class TemplateFileListForJobPanel : UserControl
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

    public TemplateFileListForJobPanel()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Runs once before the first instance is created, so both properties are registered before any
    /// getter or setter uses them.
    /// </summary>
    static TemplateFileListForJobPanel()
    {
      FrameworkPropertyMetadata FPM = new FrameworkPropertyMetadata(false, IsMaximazedModeProperty_OnChanged);
      IsMaximazedModeProperty = DependencyProperty.Register("IsMaximazedMode", typeof(bool), typeof(TemplateFileListForJobPanel), FPM);


      FPM = new FrameworkPropertyMetadata(false);
      CanEditingProperty = DependencyProperty.Register("CanEditing", typeof(bool), typeof(TemplateFileListForJobPanel), FPM);
    }


    /// <summary>
    /// WPF calls this for any instance whose IsMaximazedMode value changes, passing that instance
    /// as obj and the old and new values in e.
    /// </summary>
    private static void IsMaximazedModeProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {

    }


  

  }
}
