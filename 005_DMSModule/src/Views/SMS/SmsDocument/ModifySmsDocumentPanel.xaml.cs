/*
 * User control code-behind with no logic beyond loading its XAML layout in the constructor.
 */
using System.Windows.Controls;

namespace DMSModule.Views.SMS.SmsDocument
{
    /// <summary>
    /// Interaction logic for ModifySmsDocumentPanel.xaml
    /// </summary>
    public partial class ModifySmsDocumentPanel : UserControl
    {
        public ModifySmsDocumentPanel()
        {
            InitializeComponent();
        }
    }
}
