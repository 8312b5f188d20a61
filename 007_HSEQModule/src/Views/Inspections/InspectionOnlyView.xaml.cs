/*
 * Window for InspectionResultsView_ShowForView, and its constructor only loads the XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using HSEQModule.ViewModels.Inspections;

namespace HSEQModule.Views.Inspections
{
    public partial class InspectionOnlyView : Window
    {
        public InspectionOnlyView()
        {
            InitializeComponent();
        }
    }
}
