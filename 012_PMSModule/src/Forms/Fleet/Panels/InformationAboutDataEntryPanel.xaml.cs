/*
 * Code-behind for a user control whose only added member is a bindable ChangeInfo property, and
 * the XAML markup decides how that value is shown.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.Panels
{
  /// <summary>
  /// Interaction logic for InformationAboutDataEntryPanel.xaml
  /// </summary>
  public partial class InformationAboutDataEntryPanel : UserControl
  {
    #region Dependency Properties

    #region ChangeInfo
    public DBServices.IChangeInfo ChangeInfo
    {
      get { return (DBServices.IChangeInfo)GetValue(ChangeInfoProperty); }
      set { SetValue(ChangeInfoProperty, value); }
    }

    /// <summary>
    /// Registered with empty metadata, so there is no change callback and setting ChangeInfo runs
    /// no code in this class.
    /// </summary>
    public static readonly DependencyProperty ChangeInfoProperty =
        DependencyProperty.Register("ChangeInfo", typeof(DBServices.IChangeInfo), typeof(InformationAboutDataEntryPanel), new FrameworkPropertyMetadata());
    #endregion

    #endregion

    public InformationAboutDataEntryPanel()
    {
      InitializeComponent();
    }
  }
}
