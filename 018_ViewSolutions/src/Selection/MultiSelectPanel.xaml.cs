using System.Windows.Controls;

namespace ViewSolutions.Selection
{
    /// <summary>
    /// Панель выбора нескольких объектов; DataContext - MultiSelectPanelViewModel.
    /// </summary>
    public partial class MultiSelectPanel : UserControl
    {
        public MultiSelectPanel()
        {
            InitializeComponent();
        }
    }
}
