using System.Windows;

namespace EQUIPAGEModule.Views
{
    /// <summary>
    /// The persons of the office or a ship's crew, over a PersonsViewModel.
    /// </summary>
    public partial class PersonsView : Window
    {
        public PersonsView()
        {
            InitializeComponent();
        }
    }
}
