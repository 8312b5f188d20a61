/*
 * Checks that the year panel steps the year back and forward by one and runs its callback once for
 * each step, three in all here.
 */
using ViewSolutions.Selection;
using Xunit;

namespace PMS.Tests.Parts
{
    public class YearPanelTests
    {
        [Fact]
        public void TheYearPanelStepsAYearAndTellsTheReportEachTime()
        {
            var changes = 0;
            var panel = new YearPanelViewModel(2024, () => changes++);

            panel.PreviousYearCommand.Execute();
            Assert.Equal(2023, panel.Year);
            panel.NextYearCommand.Execute();
            panel.NextYearCommand.Execute();
            Assert.Equal(2025, panel.Year);
            Assert.Equal(3, changes);
        }
    }
}
