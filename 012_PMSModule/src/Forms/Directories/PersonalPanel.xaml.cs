/*
 * Declares a zero-based, three-value person-mode enumeration and a user control whose constructor
 * only builds its layout from the XAML markup.
 */
using Resources.Services;
using DBServices;
using DBServices.UsualEntity;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Threading;

namespace PMSModule.Forms.Directories
{
    public enum PersonMode
    {
        CompanyOfficers = 0,
        CompanyFleetResponsibles,
        ShipFleetResponsibles
    }
    /// <summary>
    /// Interaction logic for PersonalPanel.xaml
    /// </summary>
    public partial class PersonalPanel : UserControl
    {
        public PersonalPanel()
        {
            InitializeComponent();
        }
    }
}
