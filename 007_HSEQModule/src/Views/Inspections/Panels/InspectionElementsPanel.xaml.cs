/*
 * User control with no code-behind members, and its constructor only builds the XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace HSEQModule.Views.Inspections.Panels
{
    public partial class InspectionElementsPanel : System.Windows.Controls.UserControl
    {
        public InspectionElementsPanel()
        {
            InitializeComponent();
        }
    }
}
