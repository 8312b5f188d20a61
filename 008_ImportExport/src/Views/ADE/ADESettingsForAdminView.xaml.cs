/*
 * Window code-behind whose only work is building its XAML-defined content.
 */
using System.Windows;

namespace ImportExport.Views.ADE
{
    public partial class ADESettingsForAdminView : Window
    {
        public ADESettingsForAdminView()
        {
            this.InitializeComponent();
        }
    }
}
