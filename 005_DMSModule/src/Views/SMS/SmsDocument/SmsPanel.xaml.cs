using System.Windows.Controls;

namespace DMSModule.Views.SMS.SmsDocument
{
    /// <summary>
    /// Interaction logic for SmsPanel.xaml
    /// </summary>
    public partial class SmsPanel : UserControl
    {
        public SmsPanel()
        {
            // This loads the XAML markup, and the panel has no further code-behind logic.
            InitializeComponent();
        }
    }
}
