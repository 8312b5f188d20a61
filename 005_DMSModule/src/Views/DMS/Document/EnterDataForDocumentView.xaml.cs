using System.Windows;

namespace DMSModule.Views.DMS.Document
{
    /// <summary>
    /// Interaction logic for EnterDataForDocumentView.xaml
    /// </summary>
    public partial class EnterDataForDocumentView : Window
    {
        public EnterDataForDocumentView()
        {
            // This creates FilesPanel and overlayPanel, and the caller sets DataContext only after
            // construction.
            InitializeComponent();
        }
    }
}
