/*
 * Code-behind for the multiple import processing window; its constructor only loads the
 * XAML-defined layout through InitializeComponent.
 */
using System.Windows;

namespace ImportExport.Views.MultipleIE
{
    /// <summary>
    /// Interaction logic for MultipleImportProccessingView.xaml
    /// </summary>
    public partial class MultipleImportProccessingView : Window
    {
        public MultipleImportProccessingView()
        {
            InitializeComponent();
        }
    }
}
