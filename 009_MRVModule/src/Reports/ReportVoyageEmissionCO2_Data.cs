/*
 * Gathers the figures for a single voyage's CO2 emission report. The constructor stores the voyage
 * and decides whether the ship's cargo is counted in tons. It then calls LoadReportData, which
 * builds a BlockDCalculateViewModel from the voyage and that flag. From that view model it fills
 * two lists of labelled rows, one for CO2 amounts and one for voyage parameters. The flag must be
 * set before LoadReportData runs, because it is passed into the calculation and also decides which
 * rows appear.
 */
using BaseLib.Services;
using DBServices;
using DBServices.UsualEntity;
using MRVModule.Properties;
using MRVModule.Reports.ReportYearEmissionCO2;
using MRVModule.UI.VoyageManagement;
using Shared;
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;

namespace MRVModule.Reports
{
    class ReportVoyageEmissionCO2_Data : NotifyPropertyChanged
    {
        private UI_Voyage _Voyage;
        public Ship CurrentShip { get { return CurrentShipManager.CurrentShip; } }
        public UI_Voyage Voyage { get { return _Voyage; } set { _Voyage = value; RaisePropertyChanged(() => Voyage); } }
        /// <summary>
        /// Distance, AtSeaHours, TransportWork and CargoAver read straight from BlockDCalculateVM,
        /// so they follow whichever view model LoadReportData last assigned. The rows built from
        /// them keep the nullable value read at build time.
        /// </summary>
        public decimal? Distance { get { return BlockDCalculateVM.Distance; } }
        public decimal? AtSeaHours { get { return BlockDCalculateVM.AtSeaHours; } }
        public decimal? TransportWork { get { return BlockDCalculateVM.TransportWork; } }
        public decimal? CargoAver { get { return BlockDCalculateVM.CargoAver; } }
        public BlockDCalculateViewModel BlockDCalculateVM { get; set; }
        public ObservableCollection<UI_FuelTypeVoyagePeriod> FuelTypeConsumptionForVoyageList { get; set; }
        public ObservableCollection<BlockViewModel> FuelTypeCO2Items { get; set; }
        public ObservableCollection<BlockViewModel> VoyageParametersItems { get; set; }
        /// <summary>
        /// True when the ship has no unit of cargo or its unit is t; any other unit makes it false.
        /// </summary>
        private bool _IsCargoUnitTons { get; set; }
        public ReportVoyageEmissionCO2_Data(UI_Voyage voyage)
        {
            this.Voyage = voyage;

            UnitOfCargoValue? unitOfCargoValue = Shared.ShipManager.GetShipUnitOfCargo(Shared.Module.CurrentShip.ID);
            _IsCargoUnitTons = (unitOfCargoValue == null || unitOfCargoValue == UnitOfCargoValue.t);

            LoadReportData(voyage);
        }
        public void LoadReportData(UI_Voyage voyage)
        {
            // Each call builds a fresh calculation and then replaces all three lists; none of
            // these setters raises a change notification.
            BlockDCalculateVM = new BlockDCalculateViewModel(voyage, _IsCargoUnitTons);
            
            // This shares the view model's own collection instance instead of copying it.
            FuelTypeConsumptionForVoyageList = BlockDCalculateVM.UseFuel_Items;

            // Both initializers read BlockDCalculateVM, so they must run after it is assigned
            // above.
            FuelCO2ParametersItems_Initialize();
            VoyageParametersItems_Initialize();
        }
        private void FuelCO2ParametersItems_Initialize()
        {
            // There are always five rows, in this order: total, between, from, to and in.
            ObservableCollection<BlockViewModel> blockViewModels = new ObservableCollection<BlockViewModel>();

            blockViewModels.Add(new BlockViewModel(ResourcesReports.txtFuelTypeCO2_2_Total, BlockDCalculateVM.CO2Total));
            blockViewModels.Add(new BlockViewModel(ResourcesReports.txtFuelTypeCO2_3_BetweenEC, BlockDCalculateVM.CO2Between));
            blockViewModels.Add(new BlockViewModel(ResourcesReports.txtFuelTypeCO2_4_FromEC, BlockDCalculateVM.CO2From));
            blockViewModels.Add(new BlockViewModel(ResourcesReports.txtFuelTypeCO2_5_ToEC, BlockDCalculateVM.CO2To));
            blockViewModels.Add(new BlockViewModel(ResourcesReports.txtFuelTypeCO2_6_InEC, BlockDCalculateVM.CO2In));

            FuelTypeCO2Items = blockViewModels;
        }
        private void VoyageParametersItems_Initialize()
        {
            ObservableCollection<BlockViewModel> blockViewModels = new ObservableCollection<BlockViewModel>();

            blockViewModels.Add(new BlockViewModel(ResourcesReports.txtVoageParam_1_TotalDistance, Distance));
            blockViewModels.Add(new BlockViewModel(ResourcesReports.txtVoageParam_2_TotalTimeSpend, AtSeaHours));
            blockViewModels.Add(new BlockViewModel(ResourcesReports.txtVoageParam_3_TransportWork, TransportWork));

            // The average cargo row is added only when cargo is in tons, so this list holds three
            // or four rows. Its label is built by formatting the resource text with the ship's
            // unit string.
            if (_IsCargoUnitTons)
                blockViewModels.Add(new BlockViewModel( String.Format(ResourcesReports.txtVoageParam_4_AverageDensityCargo, Shared.ShipManager.GetShipUnitOfCargoAsString(Shared.Module.CurrentShip.ID)), CargoAver));
            
            VoyageParametersItems = blockViewModels;
        }
    }
}
