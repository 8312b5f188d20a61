using System.Windows.Controls;

namespace ImportExport.Views.ADE
{
    /// <summary>
    /// Логика взаимодействия для ADE_InfoPanel.xaml
    /// </summary>
    public partial class ADE_InfoPanel : UserControl
    {
        public ADE_InfoPanel()
        {
            InitializeComponent();

        }
    }
}
