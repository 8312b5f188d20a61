/*
 * Code-behind for the update settings window; the constructor only builds the content declared in
 * XAML, with no further logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace BaseApplicationClasses.Views
{
    /// <summary>
    /// Interaction logic for ProgramUpdateSettingsView.xaml
    /// </summary>
    public partial class ProgramUpdateSettingsView : Window
    {
        public ProgramUpdateSettingsView()
        {
            InitializeComponent();
        }
    }
}
