using System.Windows;

namespace PMSModule.Forms.Requisitions.ReferenceBooks
{
    /// <summary>
    /// Directory of requisition destinations; all of its work is done by DestinationsViewModel,
    /// which ViewCreator sets as the DataContext.
    /// </summary>
    public partial class Destinations : Window
    {
        public Destinations()
        {
            InitializeComponent();
        }
    }
}
