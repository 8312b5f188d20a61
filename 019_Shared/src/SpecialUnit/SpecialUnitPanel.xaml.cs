using System.Windows.Controls;

namespace Shared.SpecialUnit
{
    /// <summary>
    /// Shows a ComplexNumber, which the owner sets as DataContext.
    /// </summary>
    public partial class SpecialUnitPanel : UserControl
    {
        public SpecialUnitPanel()
        {
            InitializeComponent();
        }
    }
}
