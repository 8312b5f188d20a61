using System.Windows;

namespace ViewSolutions.File
{
    /// <summary>
    /// Окно управления списком файлов; DataContext - ManageTFileListOnWindowViewModel или
    /// ManageCheckedTFileItemCollectionOnWindowViewModel.
    /// </summary>
    public partial class ManageFileListView : Window
    {
        public ManageFileListView()
        {
            InitializeComponent();
        }
    }
}
