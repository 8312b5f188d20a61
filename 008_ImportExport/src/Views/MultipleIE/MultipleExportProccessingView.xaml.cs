/*
 * Window code-behind that only loads its XAML markup through InitializeComponent.
 */
using System.Windows;

namespace ImportExport.Views.MultipleIE
{
    public partial class MultipleExportProccessingView : Window
    {
        public MultipleExportProccessingView()
        {
            this.InitializeComponent();
        }
    }
}
