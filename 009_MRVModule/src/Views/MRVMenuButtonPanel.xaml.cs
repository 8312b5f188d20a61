namespace MRVModule.Views
{
    public partial class MRVMenuButtonPanel : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Loads the XAML markup for the menu panel.
        /// </summary>
        public MRVMenuButtonPanel()
        {
            InitializeComponent();
        }
    }
}
