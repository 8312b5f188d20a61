using System.Windows.Controls;

namespace DMSModule.Views.DMS.Document
{
    /// <summary>
    /// Interaction logic for DocumentsPanel.xaml
    /// </summary>
    public partial class DocumentsPanel : UserControl
    {
        public DocumentsPanel()
        {
            // This creates the named grid DG from XAML, so earlier access would find null.
            InitializeComponent();
        }
    }
}
