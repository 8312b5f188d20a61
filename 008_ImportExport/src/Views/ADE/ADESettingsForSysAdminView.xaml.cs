using System.Windows;

namespace ImportExport.Views.ADE
{
    /// <summary>
    /// Логика взаимодействия для ADESettingsForSysAdminView.xaml
    /// </summary>
    public partial class ADESettingsForSysAdminView : Window
    {
        /// <summary>
        /// The window is empty, so this only loads the XAML.
        /// </summary>
        public ADESettingsForSysAdminView()
        {
            InitializeComponent();
        }
    }
}
