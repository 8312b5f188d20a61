/*
 * User control with no fields, properties or handlers in code-behind, and its constructor only
 * loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using BaseLib;
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.Commands;
using HSEQModule.UI;
using UI;

namespace HSEQModule.Views.Inspections.Panels
{
    public partial class ObservationListPanel : UserControl
    {
        public ObservationListPanel()
        {
            InitializeComponent();
        }
    }
}
