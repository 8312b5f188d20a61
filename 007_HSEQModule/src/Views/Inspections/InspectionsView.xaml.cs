/*
 * Window shown for the fleet, vessel and company inspection lists, whose constructor only runs
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

using DBServices;
using DBServices.UsualEntity;
using HSEQModule.ViewModels.Inspections;

namespace HSEQModule.Views.Inspections
{
    public partial class InspectionsView : Window
    {
        public InspectionsView()
        {
            InitializeComponent();
        }
    }
}
