using PMSModule.UIEntities;
using System.Windows;
using System.Windows.Controls;
namespace PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning
{
    public partial class DayPanel : UserControl
    {
        /// <summary>
        /// The code-behind only loads its XAML and adds no logic.
        /// </summary>
        public DayPanel()
        {
            InitializeComponent();
        }
    }
}
