using System.Windows;

namespace BaseApplicationClasses.Views
{
    /// <summary>
    /// Логика взаимодействия для ProgramUpdateInfoView.xaml
    /// </summary>
    public partial class ProgramUpdateInfoView : Window
    {
        /// <summary>
        /// Window with no code-behind logic. ViewCreator opens it modally.
        /// </summary>
        public ProgramUpdateInfoView()
        {
            InitializeComponent();
        }
    }
}
