using System.Windows.Controls;

namespace ImportExport.Views {
  /// <summary>
  /// Interaction logic for StatisticPanel.xaml
  /// </summary>
  public partial class StatisticPanel: UserControl {
    public StatisticPanel()
    {
      this.InitializeComponent();
    }
  }
}
