/*
 * Import window whose code only loads its XAML layout; it has no handlers or state of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Resources;
using ImportExport.Properties;
using System.Windows.Threading;

namespace ImportExport.Views
{
    /// <summary>
    /// Interaction logic for ImportView.xaml
    /// </summary>
    public partial class ImportView : Window
    {

        public ImportView()
        {
            InitializeComponent();
        }
    }
}
