/*
 * Window shared by the add and edit inspection dialogs, loading only XAML.
 */
using System.Windows;
using System.Windows.Controls;
namespace HSEQModule.Views.Inspections
{
    public partial class InspectionView : Window
    {
        public InspectionView()
        {
            InitializeComponent();
        }
    }
}
