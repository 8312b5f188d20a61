/*
 * Checks that month report data loads its whole month when created and again whenever its period's
 * month changes. The test subclass records each date range passed to LoadReportData.
 */
using System;
using System.Collections.Generic;
using BaseLib.AdditionalTypes;
using ReportsHelper;
using Xunit;

namespace PMS.Tests.Parts
{
    public class MonthReportDataTests
    {
        class MonthData : IReportDataForMonthPeriod
        {
            public readonly List<Tuple<DateTime, DateTime>> Loads = new List<Tuple<DateTime, DateTime>>();
            public MonthData(MonthPeriod period, int year, int month) : base(period, year, month) { }
            public override void LoadReportData(DateTime dateFrom, DateTime dateTo) { Loads.Add(Tuple.Create(dateFrom, dateTo)); }
        }

        [Fact]
        public void AMonthReportLoadsItsWholeMonthAtOnceAndAgainOnEachChange()
        {
            var data = new MonthData(new MonthPeriod(), 2024, 2);
            // February 2024 is a leap month, so the range ends on the 29th; construction loads
            // exactly once.
            Assert.Equal(Tuple.Create(new DateTime(2024, 2, 1), new DateTime(2024, 2, 29)), Assert.Single(data.Loads));

            data.Period.Month = 4;
            // Setting the month reloads with the new month's range, 1 to 30 April.
            Assert.Equal(Tuple.Create(new DateTime(2024, 4, 1), new DateTime(2024, 4, 30)), data.Loads[1]);
        }
    }
}
