using System.Windows.Controls;

namespace ImportExport.Views.ADE
{
    /// <summary>
    /// Логика взаимодействия для ADE_InfoPanel.xaml
    /// </summary>
    public partial class ADE_InfoPanel : UserControl
    {
        /// <summary>
        /// The view is empty, so this only loads the XAML.
        /// </summary>
        public ADE_InfoPanel()
        {
            InitializeComponent();

        }
    }
}
