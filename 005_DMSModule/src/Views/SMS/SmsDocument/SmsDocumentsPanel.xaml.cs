using System.Windows.Controls;

namespace DMSModule.Views.SMS.SmsDocument
{
    /// <summary>
    /// Interaction logic for SmsDocumentsPanel.xaml
    /// </summary>
    public partial class SmsDocumentsPanel : UserControl
    {
        public SmsDocumentsPanel()
        {
            // This creates the named grid DG, which stays null until this call returns.
            InitializeComponent();
        }
    }
}
