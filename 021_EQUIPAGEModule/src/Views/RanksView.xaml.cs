using System.Windows;

namespace EQUIPAGEModule.Views
{
    /// <summary>
    /// The ranks of a ship's crew or of the office, over a RanksViewModel.
    /// </summary>
    public partial class RanksView : Window
    {
        public RanksView()
        {
            InitializeComponent();
        }
    }
}
