/*
 * Code-behind for a user control that holds an earlier value of a field for its XAML markup to
 * show: the value itself, a text form of it and the changing entity it belongs to. All three are
 * plain bindable properties with empty metadata, so setting them runs no code in this class.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.Panels
{
  /// <summary>
  /// Interaction logic for OldDataPanel.xaml
  /// </summary>
  public partial class OldDataPanel : UserControl
  {
    #region Dependency Properties

    #region OldData
    /// <summary>
    /// Typed as object so that a value of any field type can be passed, and how it is rendered is
    /// left to the markup.
    /// </summary>
    public object OldData
    {
      get { return GetValue(OldDataProperty); }
      set { SetValue(OldDataProperty, value); }
    }

    public static readonly DependencyProperty OldDataProperty =
        DependencyProperty.Register("OldData", typeof(object), typeof(OldDataPanel), new FrameworkPropertyMetadata());
    #endregion

    #region OldDataText
    public string OldDataText
    {
      get { return (string)GetValue(OldDataTextProperty); }
      set { SetValue(OldDataTextProperty, value); }
    }

    public static readonly DependencyProperty OldDataTextProperty =
        DependencyProperty.Register("OldDataText", typeof(string), typeof(OldDataPanel), new FrameworkPropertyMetadata());
    #endregion


    #region ChangingEntity
    public DBServices.PMS_IChangingEntityExpansion ChangingEntity
    {
      get { return (DBServices.PMS_IChangingEntityExpansion)GetValue(ChangingEntityProperty); }
      set { SetValue(ChangingEntityProperty, value); }
    }

    public static readonly DependencyProperty ChangingEntityProperty =
        DependencyProperty.Register("ChangingEntity", typeof(DBServices.PMS_IChangingEntityExpansion), typeof(OldDataPanel), new FrameworkPropertyMetadata());
    #endregion

    #endregion


    public OldDataPanel()
    {
      InitializeComponent();
    }
  }
}
