using System.Windows.Controls;

namespace ImportExport.Views {
  /// <summary>
  /// Interaction logic for StatisticPanel.xaml
  /// </summary>
  public partial class StatisticPanel: UserControl {
    /// <summary>
    /// The markup declares no content, so the panel is empty until content is added in code.
    /// </summary>
    public StatisticPanel()
    {
      this.InitializeComponent();
    }
  }
}
