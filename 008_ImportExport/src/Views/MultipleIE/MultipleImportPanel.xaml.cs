/*
 * Code-behind for the multiple-import panel; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace ImportExport.Views.MultipleIE
{
    public partial class MultipleImportPanel : UserControl
    {
        public MultipleImportPanel()
        {
            InitializeComponent();
        }
    }
}
