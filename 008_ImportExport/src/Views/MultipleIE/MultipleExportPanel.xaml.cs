using System.Windows.Controls;

namespace ImportExport.Views.MultipleIE
{
    /// <summary>
    /// Interaction logic for MultipleExportPanel.xaml
    /// </summary>
    public partial class MultipleExportPanel : UserControl
    {
        /// <summary>
        /// Code-behind holds no logic; the view model supplies behaviour.
        /// </summary>
        public MultipleExportPanel()
        {
            InitializeComponent();
        }
    }
}
