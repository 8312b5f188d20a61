/*
 * A window whose layout comes from its XAML; the constructor only loads that markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace ImportExport.Views.ADE
{
    /// <summary>
    /// Interaction logic for DownloadingPackagesView.xaml
    /// </summary>
    public partial class DownloadingPackagesView : Window
    {
        public DownloadingPackagesView()
        {
            InitializeComponent();
        }
    }
}
