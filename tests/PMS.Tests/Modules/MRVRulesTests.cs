/*
 * Tests the MRV voyage rules: the default port list, reading ports from semicolon-separated text,
 * the requirement flags on a voyage's periods, how a port stay reports its end port, the fuel rows
 * built for a period, and the Block D emission and efficiency figures. Fuel and Period build UI
 * entities in memory, and Calculate runs the Block D steps on them in a fixed order through
 * reflection, so the results can be checked against hand-worked numbers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using DBServices.MRV;
using MRVModule.Models.MRVPort;
using MRVModule.Reports.ReportYearEmissionCO2;
using MRVModule.UI.Directories;
using MRVModule.UI.VoyageManagement;
using MRVModule.ViewModels.Services;
using UI;
using Xunit;

namespace PMS.Tests.Modules
{
    public class MRVRulesTests
    {
        /// <summary>
        /// A fixed start date keeps the period dates independent of today.
        /// </summary>
        static readonly DateTime Day = new DateTime(2024, 3, 1);

        /// <summary>
        /// Sets the id on the underlying entity so that rows referring to a fuel by id can match
        /// this fuel type.
        /// </summary>
        static UI_FuelType Fuel(int id, string name, decimal emissionFactor)
        {
            var fuel = new UI_FuelType { Name = name, EmissionFactor = emissionFactor };
            fuel.GetEntity().Id = id;
            return fuel;
        }

        /// <summary>
        /// Builds a period of the given type with EC flags for its start and end ports, distance,
        /// cargo amount and volume, and one fuel row for each fuel and consumption pair.
        /// </summary>
        static UI_VoyagePeriod Period(MRV_PeriodType type, bool startEC, bool endEC, decimal? distance, decimal? cargo, decimal? volume, params Tuple<UI_FuelType, decimal>[] fuels)
        {
            return new UI_VoyagePeriod
            {
                PeriodType = type, IsPortStartOtherEC = startEC, IsPortEndOtherEC = endEC,
                Distance = distance, AmountOfCargo = cargo, CargoVolume = volume,
                PeriodFuelTypeList = fuels.Select(f => new UI_FuelTypeVoyagePeriod { FuelType = f.Item1, Consumption = f.Item2 }).ToList()
            };
        }

        [Fact]
        public void DefaultPortsComeFromTheModulesPortList()
        {
            // The list is expected to hold named ports with their EC marks and no repeated names.
            List<UI_Port> ports = PortService.GetPortsToAddByDefault();
            Assert.Contains(ports, p => p.Name == "Hamburg - DEHAM" && p.IsEC);
            Assert.Contains(ports, p => p.Name == "Singapore - SGSIN" && !p.IsEC);
            Assert.Equal(ports.Count, ports.Select(p => p.Name).Distinct().Count());
        }

        [Fact]
        public void PortRowsTakeTheCodeOnlyForTypeOneAndTheECMarkInAnyCase()
        {
            // Rows read as type;code;name;EC mark: only the type-1 row with a code gets ' - BBB'
            // added, the row with a blank name and the empty line give no port, both 'eu' and 'Ec'
            // count as EC, and the row without a fourth field is not EC.
            var csv = "2;XXABC;Nowhere;eu\n1;;Blank code;Ec\n1;AAA;   ;EU\n\n1;BBB;Short";
            var ports = new PortCSVReader().ReadFromCSVStream(new MemoryStream(Encoding.UTF8.GetBytes(csv)));
            Assert.Equal(new[] { "Nowhere", "Blank code", "Short - BBB" }, ports.Select(p => p.Name));
            Assert.Equal(new[] { true, true, false }, ports.Select(p => p.IsEC));
        }

        [Fact]
        public void PeriodRequirements_EndOnlyForEarlierPeriodsOrAClosedVoyage_AndNoOverlap()
        {
            var voyage = new UI_Voyage();
            // The first period runs from day 0 to day 2 with an end port; the last starts on day 1
            // and has no end yet.
            var first = new UI_VoyagePeriod { DateTimeStart = Day, DateTimeEnd = Day.AddDays(2), PortEndOther = "Riga" };
            var last = new UI_VoyagePeriod { DateTimeStart = Day.AddDays(1) };
            var list = new List<VoyagePeriodWithRequirementsViewModel> { new VoyagePeriodWithRequirementsViewModel(first, voyage), new VoyagePeriodWithRequirementsViewModel(last, voyage) };

            // Fills in each wrapper's requirement flags from its place in the list, which marks
            // the second as the last period.
            VoyagePeriodWithRequirementsViewModel.FillInRequirementInfoForPeriodList(list);
            Assert.False(list[0].IsNotMeetRequirements);
            Assert.True(list[1].IsLastPeriod);
            Assert.False(list[1].IsNotMeetRequirement_OnDateEnd);
            // The last period starts on day 1, before the first ends on day 2, so the two overlap.
            Assert.True(list[1].IsNotMeetRequirement_OnIntersection);

            // The view models read the same period and voyage objects, so these changes show
            // without filling the list again; starting exactly when the previous period ends is
            // not an overlap.
            last.DateTimeStart = Day.AddDays(2);
            voyage.IsClose = true;
            Assert.False(list[1].IsNotMeetRequirement_OnIntersection);
            // Once the voyage is closed even the last period must have an end date and an end
            // port.
            Assert.True(list[1].IsNotMeetRequirement_OnDateEnd);
            Assert.True(list[1].IsNotMeetRequirement_OnPortEnd);
        }

        [Fact]
        public void PortPeriodEndsWhereItStarts()
        {
            var period = new UI_VoyagePeriod { PeriodType = MRV_PeriodType.AtPort, PortStartOther = "Riga", IsPortStartOtherEC = true, PortEndOther = "Tallinn", IsPortEndOtherEC = false };
            // A port stay ends where it starts: Riga with its EC mark is shown and stored as the
            // end, not the Tallinn end kept on the period; as a ballast passage the period shows
            // its own end again.
            Assert.Equal("Riga", period.PortEndForViewing);
            Assert.Equal("Riga", period.PortEndOtherResult);
            Assert.True(period.IsPortEndECForViewing);

            period.PeriodType = MRV_PeriodType.Ballast;
            Assert.Equal("Tallinn", period.PortEndForViewing);
            Assert.False(period.IsPortEndECForViewing);
        }

        [Fact]
        public void FuelRows_OneForEachRecordedOrAssignedFuel_StateFromConsumption()
        {
            UI_FuelType hfo = Fuel(1, "HFO", 3.114m), mdo = Fuel(2, "MDO", 3.206m);
            // A saved row (entity id 5) for fuel 1 with zero consumption, while the only fuel
            // assigned to the ship is MDO.
            var recorded = new UI_FuelTypeVoyagePeriod { IdFuelType = 1, Consumption = 0 };
            recorded.GetEntity().Id = 5;
            var period = new UI_VoyagePeriod { PeriodFuelTypeList = new List<UI_FuelTypeVoyagePeriod> { recorded } };

            period.PeriodFuelTypeConstructionListGenerate(new List<UI_FuelType> { mdo });
            var rows = period.PeriodFuelTypeConstructionList;
            // One row for the recorded fuel 1, which is not assigned to the ship, and one for the
            // assigned MDO.
            Assert.Equal(new[] { 1, 2 }, rows.Select(r => r.IdFuelType));
            Assert.Equal(new[] { false, true }, rows.Select(r => r.IsFuelTypeAssignedToShip));
            // A saved row with no consumption is marked for deleting; a new row with none is left
            // alone.
            Assert.Equal(UI_CheckedState.CheckForDeleting, rows[0].State);
            Assert.Equal(UI_CheckedState.None, rows[1].State);

            // Consumption decides the state: the saved row with 4 is kept, the new row with 3 is
            // marked for adding, and an explicit delete mark overrides the consumption.
            rows[0].Consumption = 4;
            rows[1].Consumption = 3;
            Assert.Equal(UI_CheckedState.None, rows[0].State);
            Assert.Equal(UI_CheckedState.CheckForAdding, rows[1].State);
            rows[0].IsCheckAsDeleted = true;
            Assert.Equal(UI_CheckedState.CheckForDeleting, rows[0].State);
        }

        static BlockDCalculateViewModel Calculate(List<UI_VoyagePeriod> periods)
        {
            // The constructors load the periods from the database; the same steps run here on
            // periods made in memory.
            var block = (BlockDCalculateViewModel)FormatterServices.GetUninitializedObject(typeof(BlockDCalculateViewModel));
            // Invokes a non-public instance method by name on the uninitialized block; if a name
            // or signature no longer matches, GetMethod gives null and the call throws at run
            // time.
            Action<string, object[]> step = (name, args) => typeof(BlockDCalculateViewModel).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(block, args);
            // Per-fuel consumption and CO2 come first, then the base parameters such as distance
            // and transport work, then the split by EC ports; the four ratio methods below read
            // those results, so they run last.
            step("ConsumptionFuelAndCO2Calculation", new object[] { periods });
            step("BaseParametersCalculation", new object[] { periods, true });
            step("ConsumptionFuelAndCO2CalculationForTransfer", new object[] { periods });
            block.CalculateFuelDistanceKG();
            block.CalculateFuelTransportWorkKG();
            block.CalculateCO2DistanceKG();
            block.CalculateCO2TransportWorkKG();
            return block;
        }

        [Fact]
        public void EmissionsSplitByECPorts_AndSeaFiguresLeaveOutPortStays()
        {
            UI_FuelType hfo = Fuel(1, "HFO", 3.114m), mdo = Fuel(2, "MDO", 3.206m);
            var block = Calculate(new List<UI_VoyagePeriod>
            {
                Period(MRV_PeriodType.Ballast, true, true, 100, null, null, Tuple.Create(hfo, 10m)),
                Period(MRV_PeriodType.AtSeaCargo, true, false, 200, 1000, 500, Tuple.Create(mdo, 5m)),
                Period(MRV_PeriodType.AtPort, true, false, null, null, null, Tuple.Create(hfo, 2m)),
                Period(MRV_PeriodType.AtSeaCargo, false, false, 300, 2000, 1000, Tuple.Create(hfo, 1m)),
            });

            // HFO adds up 10 + 2 + 1 = 13 over three periods and MDO has 5, 18 in total; CO2 is
            // consumption times factor, 13 × 3.114 + 5 × 3.206 = 40.482 + 16.03 = 56.512.
            Assert.Equal(new[] { "HFO", "MDO" }, block.UseFuel_Items.Select(i => i.FuelType.Name));
            Assert.Equal(new decimal?[] { 13, 5 }, block.UseFuel_Items.Select(i => i.Consumption));
            Assert.Equal(18m, block.FuelTotal);
            Assert.Equal(56.512m, block.CO2Total);
            // The split follows the EC flags: the ballast leg, EC at both ends, gives 10 × 3.114 =
            // 31.14 between; the cargo leg leaving an EC port gives the 16.03 from; no leg arrives
            // at an EC port, so to is 0; the port stay gives 2 × 3.114 = 6.228 in port; the last
            // leg, EC at neither end, is in none of these.
            Assert.Equal(31.14m, block.CO2Between);
            Assert.Equal(16.03m, block.CO2From);
            Assert.Equal(0m, block.CO2To);
            Assert.Equal(6.228m, block.CO2In);

            // Distance adds the sea periods, 100 + 200 + 300, and transport work adds distance
            // times cargo, 200 × 1000 + 300 × 2000, the ballast leg carrying none.
            Assert.Equal(600m, block.Distance);
            Assert.Equal(800000m, block.TransportWork);
            Assert.Equal(2m, block.CargoAver);
            // The ratios leave out the port stay: the 10 + 5 + 1 = 16 of sea fuel becomes 16000 kg
            // over 600, and the sea CO2 56.512 − 6.228 = 50.284 becomes 50284 kg over 800000.
            Assert.Equal(16000m / 600m, block.FuelDistanceKG);
            Assert.Equal(50284m / 800000m, block.CO2TransportWorkKG);
        }

        [Fact]
        public void RatiosStayEmptyWithoutSeaDistance()
        {
            // With zero distance and no cargo the two ratios and the average cargo are left null
            // instead of being computed.
            var block = Calculate(new List<UI_VoyagePeriod> { Period(MRV_PeriodType.Ballast, false, false, 0, null, null, Tuple.Create(Fuel(1, "HFO", 3.114m), 1m)) });
            Assert.Null(block.FuelDistanceKG);
            Assert.Null(block.CO2TransportWorkKG);
            Assert.Null(block.CargoAver);
        }
    }
}
