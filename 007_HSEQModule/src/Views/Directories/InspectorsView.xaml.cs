/*
 * Code-behind for the inspectors window; its constructor just loads the XAML layout.
 */
using System.Windows;

namespace HSEQModule.Views.Directories
{
    public partial class InspectorsView : Window
    {
        #region - constructors -

        public InspectorsView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
