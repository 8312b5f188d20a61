/*
 * User control whose constructor only calls InitializeComponent. The code-behind declares no
 * fields, properties or event handlers, so everything it shows and does is defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

using BaseLib;
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.Commands;
using HSEQModule.UI;
using UI;
using HSEQModule.ViewModels.Inspections;

namespace HSEQModule.Views.Inspections
{
    /// <summary>
    /// Логика взаимодействия для InspectionListPanel.xaml
    /// </summary>
    public partial class InspectionListPanel : UserControl
    {
        public InspectionListPanel()
        {
            InitializeComponent();
        }
    }
}
