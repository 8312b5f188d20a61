/*
 * User control with no code-behind logic: its constructor only loads the XAML, and it declares no
 * fields, properties or event handlers.
 */
using System.Windows;
using HSEQModule.ViewModels.Inspections;
using UI;
using HSEQModule.UI;
using BaseLib;
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.Commands;

namespace HSEQModule.Views
{
    public partial class HSEQMenuButtonPanel : System.Windows.Controls.UserControl
    {
        public HSEQMenuButtonPanel()
        {
            InitializeComponent();
        }
    }
}
