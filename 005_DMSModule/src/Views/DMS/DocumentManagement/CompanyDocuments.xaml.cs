using System.Windows;

namespace DMSModule.Views.DMS.DocumentManagement
{
    /// <summary>
    /// Interaction logic for CompanyDocuments.xaml
    /// </summary>
    public partial class CompanyDocuments : Window
    {
        public CompanyDocuments()
        {
            // This creates the embedded DocsAndDocTitlesPanel, which runs its own
            // InitializeComponent in turn.
            InitializeComponent();
        }
    }
}
