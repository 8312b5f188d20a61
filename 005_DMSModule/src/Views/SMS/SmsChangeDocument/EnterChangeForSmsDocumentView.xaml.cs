/*
 * Window code-behind whose constructor only loads the XAML layout; its behavior comes from the
 * view model set as DataContext.
 */
using System.Windows;

namespace DMSModule.Views.SMS.SmsChangeDocument
{
    /// <summary>
    /// Interaction logic for EnterChangeForSmsDocumentView.xaml
    /// </summary>
    public partial class EnterChangeForSmsDocumentView : Window
    {
        public EnterChangeForSmsDocumentView()
        {
            InitializeComponent();
        }
    }
}
