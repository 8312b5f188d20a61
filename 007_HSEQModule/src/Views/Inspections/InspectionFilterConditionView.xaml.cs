/*
 * User control with no logic in code-behind beyond InitializeComponent, which creates the elements
 * declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

using DBServices;

namespace HSEQModule.Views.Inspections
{
    /// <summary>
    /// Логика взаимодействия для InspectionFilterConditionView.xaml
    /// </summary>
    public partial class InspectionFilterConditionView : UserControl
    {
        public InspectionFilterConditionView()
        {
            InitializeComponent();
        }
    }
}
