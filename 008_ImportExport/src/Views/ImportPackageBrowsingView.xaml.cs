using BaseLib;
using BaseLib.Resources;
using ImportExport.Managers.ADE;
using ImportExport.Services.ADESettings;
using ImportExport.VO;
using System.Windows;

namespace ImportExport.Views
{
    /// <summary>
    /// Interaction logic for ImportPackageBrowsingView.xaml
    /// </summary>
    public partial class ImportPackageBrowsingView : Window
    {

        /// <summary>
        /// Has no logic of its own. The window is fully defined by its XAML.
        /// </summary>
        public ImportPackageBrowsingView()
        {
            InitializeComponent();
        }
    }
}
