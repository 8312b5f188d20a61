using System.Drawing.Printing;
using System.Linq.Expressions;
using System.Resources.Extensions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BaseLib.ViewModelBase;
using CrewModule.ViewModels;
using DBServices;
using DBServices.DmsModule;
using DBServices.EDM;
using DBServices.EDMV;
using DBServices.PMS.EDM;
using DBServices.PMS.EDM.PMSModule;
using DBServices.PMS.EDMClasses;
using HSEQModule.ModelShells;
using ImportExport.Import.PMS.Fleet.JobCatalogue;
using ImportExport.PMS.Jobs;
using MasterListCells;
using MasterListCellsBase;
using MasterListView.Codes;
using PMSModule.Forms.Fleet.VesselCatalogue.Object;
using PMSModule.ModelShells.Fleet;
using PMSModule.ViewModels;
using PMSModule.ViewModels.Fleet.VesselCatalogue;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job;
using PMSTemplatesExportImport.Export;
using Resources;
using ShipModule.ModelShells;
using ShipModule.ViewModel;
using Shared.Services;
using Uploader.Tokens;
using UIMessager.Services.Message;
using ColumnSortType = FilterColumnDataCollection.ColumnSortType;
using static PMSModule.ModelShells.Fleet.VesselCatalogue;
using Job = DBServices.PMS.EDM.Job;
using static PMSModule.PMSModuleManager;
using static Resources.ExtensionTools;
using PMSModule.UIEntities;
using MasterListView;
using DBServices.PMS.EDMClasses.EntityData;
using DBServices.PMS.EDMClasses.EntityData.Job.Req;
using DBServices.CrewData.Education;
using CertificateLogEquipmentView.Codes;
using static Resources.CommonPublic;

namespace PMSModule.Forms.Fleet.VesselCatalogue.Job
{
    /// <summary>
    /// Interaction logic for AllJobListPanel.xaml
    /// </summary>
    public partial class AllJobListPanel : UserControl
    {

        #region Construction
        /// <summary>
        /// Only builds the XAML tree. The list, its columns and its commands are declared in markup
        /// and bindings, so changes to the job list belong there rather than in this constructor.
        /// </summary>
        public AllJobListPanel()
        {
            InitializeComponent();
        }

        #region Support Methods

        #endregion

        #endregion
    }
}
