using System.Windows;

namespace ImportExport.Views.ADE
{
    /// <summary>
    /// Interaction logic for UploadingPackagesView.xaml
    /// </summary>
    public partial class UploadingPackagesView : Window
    {
        /// <summary>
        /// Window that shows the packages being uploaded.
        /// </summary>
        public UploadingPackagesView()
        {
            InitializeComponent();
        }
    }
}
