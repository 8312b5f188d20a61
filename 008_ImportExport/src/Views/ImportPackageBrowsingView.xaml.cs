/*
 * Code-behind for a WPF window whose constructor only calls InitializeComponent to load the
 * matching XAML layout; it holds no other logic.
 */
using BaseLib;
using ImportExport.Managers.ADE;
using static ImportExport.Services.ADESettings;
using System.Windows;

namespace ImportExport.Views
{
    /// <summary>
    /// Interaction logic for ImportPackageBrowsingView.xaml
    /// </summary>
    public partial class ImportPackageBrowsingView : Window
    {

        public ImportPackageBrowsingView()
        {
            InitializeComponent();
        }
    }
}
