/*
 * Window used both to add and to edit observations, with code-behind that only initializes its
 * XAML.
 */
using System.Windows;
using HSEQModule.ViewModels.Inspections;

namespace HSEQModule.Views.Inspections.Observation
{
    public partial class ObservationModifyView : Window
    {
        public ObservationModifyView()
        {
            InitializeComponent();
        }
    }
}
