/*
 * Window class whose constructor only calls InitializeComponent to build its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using HSEQModule.Views.Plan;

namespace HSEQModule
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
