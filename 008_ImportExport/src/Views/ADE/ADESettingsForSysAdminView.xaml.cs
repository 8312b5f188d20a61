/*
 * Code-behind for a window whose constructor only loads its XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows;

namespace ImportExport.Views.ADE
{
    /// <summary>
    /// Логика взаимодействия для ADESettingsForSysAdminView.xaml
    /// </summary>
    public partial class ADESettingsForSysAdminView : Window
    {
        public ADESettingsForSysAdminView()
        {
            InitializeComponent();
        }
    }
}
