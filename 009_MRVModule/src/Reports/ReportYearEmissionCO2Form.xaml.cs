/*
 * Builds the data behind the yearly CO2 emission report. The form creates a
 * ReportYearEmissionCO2_Data for its period panel's period, and that object fills bindable row
 * collections for blocks A to D. Blocks A, B and C are filled once in the constructor from the
 * current ship, fixed resource labels and the ship's emission sources. The Block D collections are
 * filled only when LoadReportData runs with a date range, using a BlockDCalculateViewModel that
 * supplies the figures. Each collection is replaced whole through its setter, so one property
 * notification reaches the view, and OpenFormCommand opens the emission-source editor and then
 * reloads block C.
 */
using ReportsHelper;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using BaseLib;
using BaseLib.AdditionalTypes;
using System.Collections.ObjectModel;
using MRVModule.ViewModels.Services;
using Microsoft.Practices.Prism.Commands;
using System.Windows;
using ViewModelBaseSolutions;


namespace MRVModule.Reports
{
    public partial class ReportYearEmissionCO2Form : ReportForm
    {
        /// <summary>
        /// Hands the base ReportForm the viewer control that the XAML declares as reportViewer.
        /// </summary>
        protected override TReportViewer ReportViewer
        {
            get { return reportViewer; }
        }
        public ReportYearEmissionCO2Form()
        {
            InitializeComponent();
            // The data object reads periodPanel.Period, so InitializeComponent must run first to
            // create the panel. A null period makes the data constructor return before setting
            // anything up.
            this.ReportData = new ReportYearEmissionCO2_Data(periodPanel.Period);

        }
    }
    /// <summary>
    /// IReportDataForPeriod serves here as a base class: the constructor chains to base(period, 12)
    /// and every setter calls the inherited RaisePropertyChanged.
    /// </summary>
    class ReportYearEmissionCO2_Data : IReportDataForPeriod
    {
        #region Properties
        /// <summary>
        /// Opens the emission-source editor; it stays null when the constructor receives a null
        /// period.
        /// </summary>
        public DelegateCommand OpenFormCommand { get; private set; }
        private ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> _BlockA_Items;
        public ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> BlockA_Items
        {
            get { return _BlockA_Items; }
            set
            {
                _BlockA_Items = value;
                RaisePropertyChanged(() => BlockA_Items);
            }
        }
        private ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> _BlockB_Items;
        public ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> BlockB_Items
        {
            get { return _BlockB_Items; }
            set
            {
                _BlockB_Items = value;
                RaisePropertyChanged(() => BlockB_Items);
            }
        }
        private ObservableCollection<UI.Directories.UI_Report_EmissionSource> _BlockC_Items;
        public ObservableCollection<UI.Directories.UI_Report_EmissionSource> BlockC_Items
        {
            get { return _BlockC_Items; }
            set
            {
                _BlockC_Items = value;
                RaisePropertyChanged(() => BlockC_Items);
            }
        }

        /// <summary>
        /// Supplies the values for every Block D collection. It is recreated on each LoadReportData
        /// call and is null until the first one.
        /// </summary>
        private Reports.ReportYearEmissionCO2.BlockDCalculateViewModel _BlockDCalculateVM;
        public Reports.ReportYearEmissionCO2.BlockDCalculateViewModel BlockDCalculateVM
        {
            get { return _BlockDCalculateVM; }
            set
            {
                _BlockDCalculateVM = value;
                RaisePropertyChanged(() => BlockDCalculateVM);
            }
        }
        /// <summary>
        /// Topliva kotoroe korabl' ispol'zoval v god.
        /// </summary>
        private ObservableCollection<UI.VoyageManagement.UI_FuelTypeVoyagePeriod> _BlockD_Fuel_Part1_Items;
        public ObservableCollection<UI.VoyageManagement.UI_FuelTypeVoyagePeriod> BlockD_Fuel_Part1_Items
        {
            get { return _BlockD_Fuel_Part1_Items; }
            set
            {
                _BlockD_Fuel_Part1_Items = value;
                RaisePropertyChanged(() => BlockD_Fuel_Part1_Items);
            }
        }
        /// <summary>
        /// Rashod Topliva i CO2
        /// </summary>
        private ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> _BlockD_Fuel_Part2_Items;
        public ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> BlockD_Fuel_Part2_Items
        {
            get { return _BlockD_Fuel_Part2_Items; }
            set
            {
                _BlockD_Fuel_Part2_Items = value;
                RaisePropertyChanged(() => BlockD_Fuel_Part2_Items);
            }
        }
        private ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> _BlockD_Distance_Items;
        public ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> BlockD_Distance_Items
        {
            get { return _BlockD_Distance_Items; }
            set
            {
                _BlockD_Distance_Items = value;
                RaisePropertyChanged(() => BlockD_Distance_Items);
            }
        }
        private ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> _BlockD_Energy_Items;
        public ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> BlockD_Energy_Items
        {
            get { return _BlockD_Energy_Items; }
            set
            {
                _BlockD_Energy_Items = value;
                RaisePropertyChanged(() => BlockD_Energy_Items);
            }
        }

        /// <summary>
        /// Read from CurrentShipManager on every access, so each initializer uses whichever ship is
        /// current when it runs.
        /// </summary>
        public DBServices.UsualEntity.Ship SelectShip
        {
            get
            {
                return Shared.CurrentShipManager.CurrentShip;
            }
        }
        /// <summary>
        /// Passed to ReportService.GetForShip when block C is loaded.
        /// </summary>
        public bool IsModuleShip
        {
            get
            {
                return BaseLib.AppManager.CommonInfo.Module_IsShip;
            }
        }
        /// <summary>
        /// Handed to every BlockDCalculateViewModel this object creates; it is set once in the
        /// constructor.
        /// </summary>
        private bool _IsCargoUnitTons { get; set; }
        #endregion
        #region Constructors
        public ReportYearEmissionCO2_Data(Period period)
            : base(period, 12)
        {
            // this.Period is the value kept by the base constructor. When it is null, the object
            // is left with no command and no block A, B or C rows.
            if (this.Period == null)
                return;
            OpenFormCommand = new DelegateCommand(OnOpenForm);

            // The cargo unit is looked up for Shared.Module.CurrentShip, not through SelectShip.
            DBServices.UnitOfCargoValue? unitOfCargo = Shared.ShipManager.GetShipUnitOfCargo(Shared.Module.CurrentShip.ID);
            // Example: no stored unit (null) gives true, UnitOfCargoValue.t gives true, and any
            // other unit gives false.
            _IsCargoUnitTons = !unitOfCargo.HasValue || unitOfCargo.Value == DBServices.UnitOfCargoValue.t;

            // Block C calls ReportService, so construction reaches the data layer; Block D is not
            // built here.
            BlockA_Items_Initialize();
            BlockB_Items_Initialize();
            BlockC_Items_Initialize();
        }
        /// <summary>
        /// После перевыбора периода
        /// </summary>
        public override void LoadReportData(DateTime? DateFrom, DateTime? DateTo)
        {
            // Both dates must be non-null, because .Value throws InvalidOperationException
            // otherwise. The calculator must be created first, because each Block D initializer
            // below reads it and would dereference null on a first call.
            BlockDCalculateVM = new Reports.ReportYearEmissionCO2.BlockDCalculateViewModel(DateFrom.Value, DateTo.Value, SelectShip.ID, _IsCargoUnitTons);
            BlockD_Fuel_Part1_Items_Initialize();
            BlockD_Fuel_Part2_Items_Initialize();
            BlockD_Distance_Items_Initialize();
            BlockD_Energy_Items_Initialize();
        }
        #endregion
        private void BlockA_Items_Initialize()
        {
            ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> items = new ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel>();
            // Only the first two rows carry values, the ship's Name and Number. Every later row is
            // label-only, built with the one-argument constructor, and the order added is the
            // order shown in block A.
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA1_NameShip, SelectShip.Name));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA2_IMO, SelectShip.Number));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA3_Port));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA4_ShipCategory));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA5_Ice));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA6_Efficiency));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA6_a));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA6_b));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA7_Shipowner));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA8_AddressOfShipowner));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA9_NameOfCompany));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA10_AddressOfCompany));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA11_Contact));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA11_a));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA11_b));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA11_c));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepA11_d));
            BlockA_Items = items;
        }

        private void BlockB_Items_Initialize()
        {
            // Four label-only rows; no ship data is read.
            ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> items = new ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel>();
            items = new ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel>();
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepB1_Name));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepB2_Address));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepB3_Number));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepB4_Statement));

            BlockB_Items = items;
        }
        private void BlockC_Items_Initialize()
        {
            ObservableCollection<UI.Directories.UI_Report_EmissionSource> items = new ObservableCollection<UI.Directories.UI_Report_EmissionSource>();
            // Passes the ship's Id and IsModuleShip to the service, then copies the returned list
            // into a fresh ObservableCollection item by item.
            List<UI.Directories.UI_Report_EmissionSource> emissionSources = new ReportService().GetForShip(SelectShip.Id, IsModuleShip);
            foreach (var item in emissionSources)
            {
                items.Add(item);
            }

            // Replacing the collection instead of clearing it lets OnOpenForm call this again and
            // have the view pick up the new list through one notification.
            BlockC_Items =  items;
        }

        private void BlockD_Fuel_Part1_Items_Initialize()
        {
            // Assigns the calculator's UseFuel_Items collection itself, not a copy, so the view
            // shows whatever that collection holds.
            BlockD_Fuel_Part1_Items = BlockDCalculateVM.UseFuel_Items;
        }
        private void BlockD_Fuel_Part2_Items_Initialize()
        {
            ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> items = new ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel>();
            // The first five rows carry CO2 values from the calculator, the next three are
            // label-only, and the last two carry HeatFuel and DynamicFuel.
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDF2_Total, BlockDCalculateVM.CO2Total));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDF3_Between, BlockDCalculateVM.CO2Between));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDF4_From, BlockDCalculateVM.CO2From));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDF5_To, BlockDCalculateVM.CO2To));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDF6_In, BlockDCalculateVM.CO2In));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDF7));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDF8));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDF9));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDF10_Heating, BlockDCalculateVM.HeatFuel));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDF11_Dynamic, BlockDCalculateVM.DynamicFuel));

            BlockD_Fuel_Part2_Items = items;
        }
        private void BlockD_Distance_Items_Initialize()
        {
            ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> items = new ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel>();
            // Seven rows: value rows for Distance, AtSeaHours and TransportWork alternate with
            // label-only rows, and the list ends with CargoAver.
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDD1_Distance, BlockDCalculateVM.Distance));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDD2_Distance_V));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDD3_TimeSpend, BlockDCalculateVM.AtSeaHours));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDD4_TimeSpend_V));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDD5_TransportWork, BlockDCalculateVM.TransportWork));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDD6_TransportWork_V));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDD7_Aver_V,BlockDCalculateVM.CargoAver));

            BlockD_Distance_Items = items;
        }
        private void BlockD_Energy_Items_Initialize()
        {
            ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel> items = new ObservableCollection<Reports.ReportYearEmissionCO2.BlockViewModel>();
            // A label-only heading row, then the four KG values from the calculator (fuel and CO2,
            // each per distance and per transport work), then three label-only rows.
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDE1));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDE1_a, BlockDCalculateVM.FuelDistanceKG));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDE1_b, BlockDCalculateVM.FuelTransportWorkKG));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDE1_c, BlockDCalculateVM.CO2DistanceKG));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDE1_d, BlockDCalculateVM.CO2TransportWorkKG));

            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDE2));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDE3));
            items.Add(new Reports.ReportYearEmissionCO2.BlockViewModel(MRVModule.Properties.ResourcesReports.txtRepDE4));
            BlockD_Energy_Items = items;
        }
        /// <summary>
        /// ShowDialog blocks until the editor closes, and only then is block C reloaded, so sources
        /// changed in the dialog appear in the report. Blocks A, B and D are not rebuilt here.
        /// </summary>
        private void OnOpenForm()
        {
            // A new view and view model are created on each call, so no state carries over between
            // openings.
            MRVModule.Views.Directories.Report_EmissionSourceView frm = new Views.Directories.Report_EmissionSourceView();
            frm.DataContext = new MRVModule.ViewModels.Directories.Report_EmissionSourceViewModel();
            //Предыдущая форма модальное, хотя я не уверен что этого надо
            frm.ShowDialog();//Формируется список источников выбросов
            //Повторная подгрузка источников эмиссии
            BlockC_Items_Initialize();
            
        }



    }
}
