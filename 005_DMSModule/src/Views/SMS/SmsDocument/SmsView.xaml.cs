using System.Windows;

namespace DMSModule.Views.SMS.SmsDocument
{
    /// <summary>
    /// Interaction logic for SmsView.xaml
    /// </summary>
    public partial class SmsView : Window
    {
        public SmsView()
        {
            // This builds the window from XAML, and the caller assigns the data context
            // afterwards.
            InitializeComponent();
        }
    }
}
