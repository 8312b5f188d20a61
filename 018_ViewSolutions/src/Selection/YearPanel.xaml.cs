using System.Windows.Controls;

namespace ViewSolutions.Selection
{
    /// <summary>
    /// Панель выбора года; DataContext - YearPanelViewModel.
    /// </summary>
    public partial class YearPanel : UserControl
    {
        public YearPanel()
        {
            InitializeComponent();
        }
    }
}
