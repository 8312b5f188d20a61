using System.Windows;

namespace BaseApplicationClasses.Views
{
    /// <summary>
    /// The licence screen (StartViewModel): shown at start when the licence check asks for a
    /// licence, and from the main window.
    /// </summary>
    public partial class StartView : Window
    {
        public StartView()
        {
            InitializeComponent();
        }
    }
}
