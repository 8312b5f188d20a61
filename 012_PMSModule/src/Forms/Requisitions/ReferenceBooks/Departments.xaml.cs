/*
 * Code-behind for a WPF window. Its constructor loads the layout and controls declared in its
 * markup.
 */
using System.Windows;

namespace PMSModule.Forms.Requisitions.ReferenceBooks
{
    /// <summary>
    /// Interaction logic for Departments.xaml
    /// </summary>
    public partial class Departments : Window
    {
        public Departments()
        {
            InitializeComponent();
        }

        private void BtnShowChangeInfo_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
