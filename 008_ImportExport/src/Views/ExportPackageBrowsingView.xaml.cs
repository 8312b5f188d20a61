/*
 * Code-behind for a WPF window. The constructor only calls InitializeComponent, which loads the
 * layout declared in the matching XAML, and the class adds no logic of its own.
 */
using BaseLib;
using System.Windows;
using System.Windows.Controls;
using ImportExport.Services;
using ImportExport.SerializableEntities;
using static ImportExport.Services.ADESettings;
using ImportExport.Managers.ADE;
using ImportExport.ViewModels;

namespace ImportExport.Views
{
    /// <summary>
    /// Interaction logic for ExportPackageBrowsingView.xaml
    /// </summary>
    public partial class ExportPackageBrowsingView : Window
    {

        public ExportPackageBrowsingView()
        {
            InitializeComponent();
           
        }

        
    }
}
