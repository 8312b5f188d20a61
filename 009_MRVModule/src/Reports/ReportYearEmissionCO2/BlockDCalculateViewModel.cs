/*
 * Computes the figures for a yearly CO2 emission report block from voyage periods that
 * PeriodService returns, either for a date range and ship or for a single voyage. Each constructor
 * loads the periods once and then runs the calculations in a fixed order, storing every result in
 * a property that raises a change notification for binding. The first part totals fuel per fuel
 * type and CO2 (consumption times the fuel type's emission factor), overall and split by the
 * periods' EC port flags. The second part sums distance, hours and transport work over periods
 * that are not AtPort. Only the date-range constructor goes on to derive fuel and CO2 scaled by
 * 1000 and their ratios per distance and per transport work, which read values set by the earlier
 * steps.
 */
using DBServices.MRV;
using Microsoft.Practices.Prism.ViewModel;
using MRVModule.UI.VoyageManagement;
using MRVModule.ViewModels.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace MRVModule.Reports.ReportYearEmissionCO2
{
    class BlockDCalculateViewModel : NotificationObject
    {
        /// <summary>
        /// Per-fuel-type totals, rebuilt as a new collection by GetUseFuel_BlockD_Part_1 rather
        /// than edited in place.
        /// </summary>
        ObservableCollection<UI_FuelTypeVoyagePeriod> _UseFuel_Items;
        decimal? _FuelTotal;
        decimal? _CO2Total;
        /// <summary>
        /// The four EC splits come from separate filters, so together they need not add up to
        /// CO2Total: sea periods with neither port flag set, and port periods whose start flag is
        /// not true, fall into none of them.
        /// </summary>
        decimal? _CO2Between;
        decimal? _CO2From;
        decimal? _CO2To;
        decimal? _CO2In;

        decimal? _HeatFuel;
        decimal? _DynamicFuel;
        decimal? _Distance;
        decimal? _AtSeaHours;
        decimal? _TransportWork;
        decimal? _CargoAver;
        /// <summary>
        /// Intermediate inputs for the four ratio methods, set only by
        /// ConsumptionFuelAndCO2CalculationForTransfer; they stay null when the voyage constructor
        /// is used.
        /// </summary>
        decimal? _FuelNotPortKG;
        decimal? _CO2NotPortKG;
        /// <summary>
        /// The four ratio results keep their previous value (null on a new instance) when an input
        /// is null or the divisor is zero.
        /// </summary>
        decimal? _FuelDistanceKG;
        decimal? _FuelTransportWorkKG;
        decimal? _CO2DistanceKG;
        decimal? _CO2TransportWorkKG;

        public ObservableCollection<UI_FuelTypeVoyagePeriod> UseFuel_Items
        {
            get => _UseFuel_Items;
            set
            {
                _UseFuel_Items = value;
                RaisePropertyChanged(() => UseFuel_Items);
            }
        }
        public decimal? FuelTotal
        {
            get => _FuelTotal;
            set
            {
                _FuelTotal = value;
                RaisePropertyChanged(() => FuelTotal);
            }
        }
        public decimal? CO2Total
        {
            get => _CO2Total;
            set
            {
                _CO2Total = value;
                RaisePropertyChanged(() => CO2Total);
            }
        }
        public decimal? CO2Between
        {
            get => _CO2Between;
            set
            {
                _CO2Between = value;
                RaisePropertyChanged(() => CO2Between);
            }
        }
        public decimal? CO2From
        {
            get => _CO2From;
            set
            {
                _CO2From = value;
                RaisePropertyChanged(() => CO2From);
            }
        }
        public decimal? CO2To
        {
            get => _CO2To;
            set
            {
                _CO2To = value;
                RaisePropertyChanged(() => CO2To);
            }
        }
        public decimal? CO2In
        {
            get => _CO2In;
            set
            {
                _CO2In = value;
                RaisePropertyChanged(() => CO2In);
            }
        }
        public decimal? HeatFuel
        {
            get => _HeatFuel;
            set
            {
                _HeatFuel = value;
                RaisePropertyChanged(() => HeatFuel);
            }
        }
        public decimal? DynamicFuel
        {
            get => _DynamicFuel;
            set
            {
                _DynamicFuel = value;
                RaisePropertyChanged(() => DynamicFuel);
            }
        }
        public decimal? Distance
        {
            get => _Distance;
            set
            {
                _Distance = value;
                RaisePropertyChanged(() => Distance);
            }
        }
        public decimal? AtSeaHours
        {
            get => _AtSeaHours;
            set
            {
                _AtSeaHours = value;
                RaisePropertyChanged(() => AtSeaHours);
            }
        }
        public decimal? TransportWork
        {
            get => _TransportWork;
            set
            {
                _TransportWork = value;
                RaisePropertyChanged(() => TransportWork);
            }
        }
        public decimal? CargoAver
        {
            get => _CargoAver;
            set
            {
                _CargoAver = value;
                RaisePropertyChanged(() => CargoAver);
            }
        }
        /// <summary>
        /// Private, unlike the other properties, yet still raises change notifications.
        /// </summary>
        decimal? FuelNotPortKG
        {
            get => _FuelNotPortKG;
            set
            {
                _FuelNotPortKG = value;
                RaisePropertyChanged(() => FuelNotPortKG);
            }
        }
        decimal? CO2NotPortKG
        {
            get => _CO2NotPortKG;
            set
            {
                _CO2NotPortKG = value;
                RaisePropertyChanged(() => CO2NotPortKG);
            }
        }
        public decimal? FuelDistanceKG
        {
            get => _FuelDistanceKG;
            set
            {
                _FuelDistanceKG = value;
                RaisePropertyChanged(() => FuelDistanceKG);
            }
        }
        public decimal? FuelTransportWorkKG
        {
            get => _FuelTransportWorkKG;
            set
            {
                _FuelTransportWorkKG = value;
                RaisePropertyChanged(() => FuelTransportWorkKG);
            }
        }
        public decimal? CO2DistanceKG
        {
            get => _CO2DistanceKG;
            set
            {
                _CO2DistanceKG = value;
                RaisePropertyChanged(() => CO2DistanceKG);
            }
        }
        public decimal? CO2TransportWorkKG
        {
            get => _CO2TransportWorkKG;
            set
            {
                _CO2TransportWorkKG = value;
                RaisePropertyChanged(() => CO2TransportWorkKG);
            }
        }

        /// <summary>
        /// Order matters: BaseParametersCalculation sets Distance and TransportWork, and the
        /// transfer calculation sets the scaled totals, both before the ratio methods read them.
        /// </summary>
        public BlockDCalculateViewModel(DateTime DateFrom, DateTime DateTo, int? IdShip, bool needCalculateCargoAver)
        {
            List<UI_VoyagePeriod> periods = new PeriodService().GetMRVPeriods(DateFrom, DateTo, IdShip);

            ///Part_1
            ConsumptionFuelAndCO2Calculation(periods);

            ///Part_2
            BaseParametersCalculation(periods, needCalculateCargoAver);
            ConsumptionFuelAndCO2CalculationForTransfer(periods);

            CalculateFuelDistanceKG();
            CalculateFuelTransportWorkKG();

            CalculateCO2DistanceKG();
            CalculateCO2TransportWorkKG();
        }
        /// <summary>
        /// Runs only parts one and two, so the scaled totals and all four ratios remain null for a
        /// single voyage.
        /// </summary>
        public BlockDCalculateViewModel(UI_Voyage voyage, bool needCalculateCargoAver)
        {
            List<UI_VoyagePeriod> periods = new PeriodService().GetMRVPeriodsForVoyage(voyage.Id);
            ///Part_1
            ConsumptionFuelAndCO2Calculation(periods);
            ///Part_2
            BaseParametersCalculation(periods, needCalculateCargoAver);
        }

        /// <summary>
        /// Includes port periods, unlike every other filter below except the in-port one.
        /// </summary>
        List<UI_FuelTypeVoyagePeriod> GetAllUseFuelListForMRV(List<UI_VoyagePeriod> allPeriodsMRV)
        {
            return allPeriodsMRV.SelectMany(i => i.PeriodFuelTypeList).ToList();
        }
        List<UI_FuelTypeVoyagePeriod> GetUseFuelListForMRVForTransfer(List<UI_VoyagePeriod> allPeriodsMRV)
        {
            return allPeriodsMRV.Where(p => p.PeriodType != MRV_PeriodType.AtPort).SelectMany(i => i.PeriodFuelTypeList).ToList();
        }
        /// <summary>
        /// Sea or transfer periods whose start and end ports both carry the EC flag.
        /// </summary>
        List<UI_FuelTypeVoyagePeriod> GetUseFuelListForMRVBetweenECPorts(List<UI_VoyagePeriod> allPeriodsMRV)
        {
            return allPeriodsMRV.Where(p => p.PeriodType != MRV_PeriodType.AtPort).
                Where(p => p.IsPortStartECForViewing).
                Where(p => p.IsPortEndECForViewing).
                SelectMany(p => p.PeriodFuelTypeList).ToList();
        }
        /// <summary>
        /// Start port flagged and end port explicitly not flagged, so a null flag (if the type
        /// allows it) matches neither this nor the next filter.
        /// </summary>
        List<UI_FuelTypeVoyagePeriod> GetUseFuelListForMRVFromECPort(List<UI_VoyagePeriod> allPeriodsMRV)
        {
            return allPeriodsMRV.Where(p => p.PeriodType != MRV_PeriodType.AtPort).
                Where(p => p.IsPortStartECForViewing == true).
                Where(p => p.IsPortEndECForViewing == false).
                SelectMany(p => p.PeriodFuelTypeList).ToList();
        }
        List<UI_FuelTypeVoyagePeriod> GetUseFuelListForMRVToECPort(List<UI_VoyagePeriod> allPeriodsMRV)
        {
            return allPeriodsMRV.Where(p => p.PeriodType != MRV_PeriodType.AtPort).
                Where(p => p.IsPortStartECForViewing == false).
                Where(p => p.IsPortEndECForViewing == true).
                SelectMany(p => p.PeriodFuelTypeList).ToList();
        }
        /// <summary>
        /// Port periods are classed by the start flag alone; the end flag is not checked here.
        /// </summary>
        List<UI_FuelTypeVoyagePeriod> GetUseFuelListForMRVInECPort(List<UI_VoyagePeriod> allPeriodsMRV)
        {
            return allPeriodsMRV.Where(p => p.PeriodType == MRV_PeriodType.AtPort).
                Where(p => p.IsPortStartECForViewing == true).
                SelectMany(p => p.PeriodFuelTypeList).ToList();
        }


        /// <summary>
        /// Each CO2 value is a sum of consumption times emission factor; e.g. entries of 2 and 5
        /// with factors 3 and 1 give 2*3 + 5*1 = 11. Enumerable.Sum over decimal? skips null items
        /// and returns 0, not null, for an empty list.
        /// </summary>
        void ConsumptionFuelAndCO2Calculation(List<UI_VoyagePeriod> periodsMRV)
        {
            List<UI_FuelTypeVoyagePeriod> all = GetAllUseFuelListForMRV(periodsMRV);
            List<UI_FuelTypeVoyagePeriod> between_EC = GetUseFuelListForMRVBetweenECPorts(periodsMRV);
            List<UI_FuelTypeVoyagePeriod> from_EC = GetUseFuelListForMRVFromECPort(periodsMRV);
            List<UI_FuelTypeVoyagePeriod> to_EC = GetUseFuelListForMRVToECPort(periodsMRV);
            List<UI_FuelTypeVoyagePeriod> in_EC = GetUseFuelListForMRVInECPort(periodsMRV);

            ///Part_1
            GetUseFuel_BlockD_Part_1(all);

            FuelTotal = all.Sum(i => i.Consumption);

            CO2Total = all.Select(i => i.Consumption * i.FuelType.EmissionFactor).Sum();

            CO2Between = between_EC.Select(i => i.Consumption * i.FuelType.EmissionFactor).Sum();

            CO2From = from_EC.Select(i => i.Consumption * i.FuelType.EmissionFactor).Sum();

            CO2To = to_EC.Select(i => i.Consumption * i.FuelType.EmissionFactor).Sum();

            CO2In = in_EC.Select(i => i.Consumption * i.FuelType.EmissionFactor).Sum();

            // Heat and dynamic fuel are summed over all periods, port periods included.
            HeatFuel = periodsMRV.Sum(i => i.HeatFuel);
            DynamicFuel = periodsMRV.Sum(i => i.DynamicFuel);
        }
        /// <summary>
        /// Uses non-port periods only and multiplies both sums by 1000; e.g. a consumption total of
        /// 12.5 becomes FuelNotPortKG 12500.
        /// </summary>
        void ConsumptionFuelAndCO2CalculationForTransfer(List<UI_VoyagePeriod> periodsMRV)
        {
            int kilo = 1000;
            List<UI_FuelTypeVoyagePeriod> all = GetUseFuelListForMRVForTransfer(periodsMRV);

            decimal? cons = all.Sum(i => i.Consumption);
            FuelNotPortKG = cons * kilo;
            cons = all.Select(i => i.Consumption * i.FuelType.EmissionFactor).Sum();
            CO2NotPortKG = cons * kilo;
        }
        /// <summary>
        /// Port periods are dropped first, so distance, hours and transport work reflect only time
        /// away from port.
        /// </summary>
        void BaseParametersCalculation(List<UI_VoyagePeriod> periodsMRV, bool needCalculateCargoAver)
        {
            List<UI_VoyagePeriod> periodsNotPortMRV = periodsMRV.Where(p => p.PeriodType != MRV_PeriodType.AtPort).ToList();

            Distance = periodsNotPortMRV.Sum(i => i.Distance);
            AtSeaHours = periodsNotPortMRV.Sum(i => i.DurationInHours);
            // Transport work is cargo times distance per period, then summed; e.g. 1000*200 +
            // 500*100 = 250000. A period with null cargo or distance yields a null product, which
            // Sum skips.
            TransportWork = periodsNotPortMRV.Select(i => i.AmountOfCargo * i.Distance).Sum();
            if (needCalculateCargoAver)
                CalculateCargoAver(periodsNotPortMRV);
        }
        /// <summary>
        /// Groups by IdFuelType, takes the FuelType object from the first entry of each group and
        /// sums Consumption. The new items carry only these two values, and the list is ordered by
        /// fuel type name. Assigning a fresh collection raises a single UseFuel_Items notification.
        /// </summary>
        public void GetUseFuel_BlockD_Part_1(List<UI_FuelTypeVoyagePeriod> fuelUseTotalMRV)
        {
            List<UI_FuelTypeVoyagePeriod> fuelUseTotalForAllMRV = fuelUseTotalMRV
                .GroupBy(i => i.IdFuelType)
                .Select(i => new UI_FuelTypeVoyagePeriod
                {
                    FuelType = i.First().FuelType,
                    Consumption = i.Sum(c => c.Consumption)
                }).OrderBy(i => i.FuelType.Name).ToList();

            ObservableCollection<UI_FuelTypeVoyagePeriod> list = new ObservableCollection<UI_FuelTypeVoyagePeriod>();
            foreach (UI_FuelTypeVoyagePeriod item in fuelUseTotalForAllMRV)
            {
                list.Add(item);
            }
            UseFuel_Items = list;
        }
        /// <summary>
        /// Only periods with both cargo amount and cargo volume positive count. The result is the
        /// ratio of the two sums; e.g. amounts 1000 and 3000 with volumes 500 and 1500 give 4000 /
        /// 2000 = 2.
        /// </summary>
        public void CalculateCargoAver(List<UI_VoyagePeriod> periodsNotPortMRV)
        {
            List<UI_VoyagePeriod> list = periodsNotPortMRV
                .Where(i => i.AmountOfCargo != null && i.AmountOfCargo > 0 && i.CargoVolume != null && i.CargoVolume > 0).ToList();

            decimal? AmountOfCargoAll = list
            .Sum(i => i.AmountOfCargo);

            decimal? CargoVolumeAll = list
            .Sum(i => i.CargoVolume);

            // Sum over decimal? returns 0 rather than null when no period qualifies, so an empty
            // list reaches the division below with a zero divisor.
            if (AmountOfCargoAll == null || CargoVolumeAll == null)
            {
                CargoAver = null;
            }
            else
            {
                // Any exception from the division, such as a zero divisor, is swallowed and leaves
                // CargoAver at its previous value.
                try
                {
                    CargoAver = decimal.Divide((decimal)AmountOfCargoAll, (decimal)CargoVolumeAll);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Fuel per unit distance from the scaled non-port fuel; e.g. 12500 / 250 = 50. A zero
        /// distance is skipped before dividing, so the value stays unset.
        /// </summary>
        public void CalculateFuelDistanceKG()
        {
            if (FuelNotPortKG == null || Distance == null)
                return;
            if (decimal.Compare((decimal)Distance, 0) != 0)
            {
                // Catches any remaining failure of Divide, such as overflow, leaving
                // FuelDistanceKG unchanged.
                try
                {
                    FuelDistanceKG = decimal.Divide((decimal)FuelNotPortKG, (decimal)Distance);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Fuel per unit of transport work; e.g. 12500 / 250000 = 0.05. Null inputs or zero work
        /// leave the value unset.
        /// </summary>
        public void CalculateFuelTransportWorkKG()
        {
            if (FuelNotPortKG == null || TransportWork == null)
                return;
            if (decimal.Compare((decimal)TransportWork, 0) != 0)
            {
                try
                {
                    FuelTransportWorkKG = decimal.Divide((decimal)FuelNotPortKG, (decimal)TransportWork);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// CO2 per unit distance, with the same null and zero guards as the fuel ratio.
        /// </summary>
        public void CalculateCO2DistanceKG()
        {
            if (CO2NotPortKG == null || Distance == null)
                return;
            if (decimal.Compare((decimal)Distance, 0) != 0)
            {
                try
                {
                    CO2DistanceKG = decimal.Divide((decimal)CO2NotPortKG, (decimal)Distance);
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// CO2 per unit of transport work; a zero TransportWork, for example when no period has
        /// cargo, leaves the value null.
        /// </summary>
        public void CalculateCO2TransportWorkKG()
        {
            if (CO2NotPortKG == null || TransportWork == null)
                return;
            if (decimal.Compare((decimal)TransportWork, 0) != 0)
            {
                try
                {
                    CO2TransportWorkKG = decimal.Divide((decimal)CO2NotPortKG, (decimal)TransportWork);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
