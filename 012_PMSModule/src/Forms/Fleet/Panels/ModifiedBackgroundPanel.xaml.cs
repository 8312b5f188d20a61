/*
 * Code-behind for a user control that shows a marker panel with a tooltip saying whether an entity
 * was added by the last import or modified. Each time ChangingEntity is set, the static change
 * callback calls SetToolTip, which reads the entity's change info and picks the matching resource
 * text.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Fleet.Panels
{
  /// <summary>
  /// Interaction logic for ModifiedBackgroundPanel.xaml
  /// </summary>
  public partial class ModifiedBackgroundPanel : UserControl
  {
    #region Dependency Properties

    #region ChangingEntity
    public DBServices.PMS_IChangingEntityExpansion ChangingEntity
    {
      get { return (DBServices.PMS_IChangingEntityExpansion)GetValue(ChangingEntityProperty); }
      set { SetValue(ChangingEntityProperty, value); }
    }

    public static readonly DependencyProperty ChangingEntityProperty =
        DependencyProperty.Register("ChangingEntity", typeof(DBServices.PMS_IChangingEntityExpansion), typeof(ModifiedBackgroundPanel), new FrameworkPropertyMetadata(ChangingEntityProperty_OnChanged));

    private static void ChangingEntityProperty_OnChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
    {
      ((ModifiedBackgroundPanel)obj).SetToolTip();
    }
    private void SetToolTip()
    {
      // If the entity or its change info is null, the tooltip is not touched, so any earlier text
      // stays after ChangingEntity is cleared.
      if (ChangingEntity != null && ChangingEntity.ChangeInfo != null)
        ModifBackgroundPan.ToolTip =
          ChangingEntity.ChangeInfo.WasAddedByLastImport ?
                PMSModule.Properties.Resources.txtAddedAtImport
              : PMSModule.Properties.Resources.txtModified;
    }
    #endregion

    #endregion


    public ModifiedBackgroundPanel()
    {
      InitializeComponent();
    }
  }
}
