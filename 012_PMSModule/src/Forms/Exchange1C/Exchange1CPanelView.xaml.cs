/*
 * WPF window code-behind whose constructor only loads the XAML content; it has no fields, handlers
 * or logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Exchange1C
{
    /// <summary>
    /// Interaction logic for Exchange1CPanelView.xaml
    /// </summary>
    public partial class Exchange1CPanelView : Window
    {
        //--
        public Exchange1CPanelView()
        {
            InitializeComponent();
        }
    }
}
