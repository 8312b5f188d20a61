/*
 * A user control declared as StatisticPanel, although the file is named StatisticView. Its
 * code-behind only calls InitializeComponent, so its layout and bindings live in XAML.
 */
using System.Windows.Controls;
using PMSModule.Forms.Fleet.VesselCatalogue.Counter;
using UIMessager;
using UIMessager.Services.Message;
using UIMessager.Services.UserMsgManager;
using BaseLib;
using DBServices.PMS;
using DBServices;
using DBServices.EDM;
using Shared;

namespace PMSModule.Forms.Fleet.Statistics
{
    /// <summary>
    /// Interaction logic for StatisticPanel.xaml
    /// </summary>
    public partial class StatisticPanel : UserControl
    {

        public StatisticPanel()
        {
            InitializeComponent();
        }
    }

}
