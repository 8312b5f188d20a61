/*
 * User control code-behind that only calls InitializeComponent to build the content defined in
 * XAML.
 */
using System.Windows.Controls;

namespace DMSModule.Views.SMS.SmsDocument
{
    /// <summary>
    /// Interaction logic for SmsDocumentsConstructorPanel.xaml
    /// </summary>
    public partial class SmsDocumentsConstructorPanel : UserControl
    {
        public SmsDocumentsConstructorPanel()
        {
            InitializeComponent();
        }
    }
}
