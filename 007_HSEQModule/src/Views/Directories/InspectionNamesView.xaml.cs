/*
 * Code-behind for the inspection names window; its constructor just loads the XAML layout.
 */
using System.Windows;

namespace HSEQModule.Views.Directories
{
    public partial class InspectionNamesView : Window
    {
        #region - constructors -

        public InspectionNamesView()
        {
            InitializeComponent();
        }

        #endregion
    }
}
