using System.Windows;

namespace DMSModule.Views.SMS.SmsDocument
{
    /// <summary>
    /// Interaction logic for SmsVisibleDocView.xaml
    /// </summary>
    public partial class SmsVisibleDocView : Window
    {
        public SmsVisibleDocView()
        {
            // This builds the element tree from XAML and must run before the window is shown.
            InitializeComponent();
        }
    }
}
