using System.Windows;
using System.Windows.Controls;

namespace PMSModule.Forms.Exchange1C
{
    /// <summary>
    /// Interaction logic for Exchange1CView.xaml
    /// </summary>
    public partial class Exchange1CView : Window
    {
        //--
        public Exchange1CView()
        {
            // The window has no logic beyond its XAML, which binds the exchange view model.
            InitializeComponent();
        }
    }
}
