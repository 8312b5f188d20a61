using System.Windows.Controls;

namespace ViewSolutions.File
{
    /// <summary>
    /// Список файлов с командами модели списка (TFileListViewModel и её наследники): buttons
    /// whose command the model does not have are hidden.
    /// </summary>
    public partial class FilesListPanel : UserControl
    {
        public FilesListPanel()
        {
            InitializeComponent();
        }
    }
}
