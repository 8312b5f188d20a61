using System.Windows;

namespace ViewSolutions.File
{
    /// <summary>
    /// Окно просмотра списка файлов; DataContext - ViewTFileListOnWindowViewModel.
    /// </summary>
    public partial class ViewFileListView : Window
    {
        public ViewFileListView()
        {
            InitializeComponent();
        }
    }
}
