/*
 * Window for viewing an observation, and its constructor only loads the XAML markup.
 */
using System.Windows;
using HSEQModule.ViewModels.Inspections;

namespace HSEQModule.Views.Inspections.Observation
{
    public partial class ObservationView : Window
    {
        public ObservationView()
        {
            InitializeComponent();
        }
    }
}
