/*
 * User control code-behind that adds no logic beyond loading its XAML layout when constructed.
 */
using System.Windows.Controls;

namespace DMSModule.Views.DMS.DocumentTitle
{
    /// <summary>
    /// Interaction logic for ModifyDocumentTitlePanel.xaml
    /// </summary>
    public partial class ModifyDocumentTitlePanel : UserControl
    {
        public ModifyDocumentTitlePanel()
        {
            InitializeComponent();
        }
    }
}
