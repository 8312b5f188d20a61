using System.Windows.Controls;

namespace Shared.Vessels
{
    /// <summary>
    /// Shows a VesselChoiceViewModel, which the owner sets as DataContext.
    /// </summary>
    public partial class VesselChoicePanel : UserControl
    {
        public VesselChoicePanel()
        {
            InitializeComponent();
        }
    }
}
