using System.Windows.Controls;

namespace MVVMHelper.Controls.SearchPanel
{
    /// <summary>
    /// A search line for a TextSearchViewModel set as its DataContext.
    /// </summary>
    public partial class TextSearchPanel : UserControl
    {
        public TextSearchPanel()
        {
            InitializeComponent();
        }
    }
}
