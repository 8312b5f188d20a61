/*
 * Code-behind for a user control whose constructor only loads the layout defined in XAML.
 */
using System.Windows.Controls;

namespace DMSModule.Views.DMS.DocumentTitle
{
    /// <summary>
    /// Interaction logic for DocumentTitlesPanel.xaml
    /// </summary>
    public partial class DocumentTitlesPanel : UserControl
    {
        public DocumentTitlesPanel()
        {
            InitializeComponent();
        }
    }
}
