/*
 * Code-behind for a WPF window whose constructor only loads the XAML-defined content through
 * InitializeComponent.
 */
using DBServices;
using DMSModule.ViewModels.DMS;
using DMSModule.ViewModels.DMS.DocumentManagement;
using ReportsHelper;
using System.Windows;
using System.Windows.Controls;
using UIMessager;
using Visibility = System.Windows.Visibility;

namespace DMSModule.Views.DMS.DocumentManagement
{
    public partial class VesselDocuments : Window
    {
        public VesselDocuments()
        {
            InitializeComponent();
        }
    }
}
