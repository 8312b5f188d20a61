/*
 * Code-behind for a user control whose constructor only loads its XAML layout; it holds no other
 * logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace DMSModule.Views.DMS.DocumentManagement
{
    /// <summary>
    /// Interaction logic for DocsAndDocTitlesPanel.xaml
    /// </summary>
    public partial class DocsAndDocTitlesPanel : UserControl
    {
        public DocsAndDocTitlesPanel()
        {
            InitializeComponent();
        }
    }
}
