/*
 * Code-behind for a WPF window whose constructor only builds the XAML-defined content; it holds no
 * state or logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PMSModule.Forms.Directories
{
    /// <summary>
    /// Interaction logic for SpareManufacturerCatalogs.xaml
    /// </summary>
    public partial class SpareManufacturerCatalogs : Window
    {
        //--
        public SpareManufacturerCatalogs()
        {
            InitializeComponent();
        }
    }
}
