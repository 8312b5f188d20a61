/*
 * Checks that a subclass of IReportDataForPeriod presets its period at construction without
 * calling LoadReportData. The preset is either the last given number of months up to today or a
 * named period type. After construction, each change of the period is expected to trigger exactly
 * one load with the new dates.
 */
using System;
using System.Collections.Generic;
using BaseLib.AdditionalTypes;
using ReportsHelper;
using Xunit;

namespace PMS.Tests.UIMessager
{
    public class ReportDataForPeriodTests
    {
        /// <summary>
        /// Records the date pair of each LoadReportData call, so the test can count loads and
        /// compare their dates.
        /// </summary>
        class Data : IReportDataForPeriod
        {
            public readonly List<Tuple<DateTime?, DateTime?>> Loads = new List<Tuple<DateTime?, DateTime?>>();
            public Data(Period period, int months) : base(period, months) { }
            public Data(Period period, PeriodType type) : base(period, type) { }
            public override void LoadReportData(DateTime? dateFrom, DateTime? dateTo) { Loads.Add(Tuple.Create(dateFrom, dateTo)); }
        }

        [Fact]
        public void ReportPeriodIsPresetWithoutLoadingAndEachChangeLoadsIt()
        {
            var today = DateTime.Today;
            var data = new Data(new Period(), 3);
            // With 3 months the range should run from three months before today up to today
            // itself.
            Assert.Equal(today.AddMonths(-3), data.Period.DateFrom);
            Assert.Equal(today, data.Period.DateTo);
            Assert.Empty(data.Loads);

            data.Period.SetPeriod(new DateTime(2020, 1, 1), new DateTime(2020, 2, 1));
            // Assert.Single both requires exactly one load and yields it for comparing the dates
            // passed.
            Assert.Equal(Tuple.Create<DateTime?, DateTime?>(new DateTime(2020, 1, 1), new DateTime(2020, 2, 1)), Assert.Single(data.Loads));

            var lastYear = new Data(new Period(), IReportDataForPeriod.PeriodType.LastYear);
            // LastYear is expected to cover the whole previous calendar year, from January 1 to
            // December 31.
            Assert.Equal(new DateTime(today.Year - 1, 1, 1), lastYear.Period.DateFrom);
            Assert.Equal(new DateTime(today.Year - 1, 12, 31), lastYear.Period.DateTo);
            Assert.Empty(lastYear.Loads);
        }
    }
}
