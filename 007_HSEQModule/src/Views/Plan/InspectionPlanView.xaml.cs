/*
 * Window opened by InspectionPlanView_Show, with code-behind that only calls InitializeComponent
 * to build its XAML.
 */
using System.Windows;
using System.Windows.Controls;

using HSEQModule.UI.Directories;

namespace HSEQModule.Views.Plan
{
    public partial class InspectionPlanView : Window
    {
        public InspectionPlanView()
        {
            InitializeComponent();
        }
    }
}
