/*
 * Tests how JobPeriodCollectionEditViewModel sorts job periods into those to add, delete and keep
 * from their check marks. Here the items with stored ids 5 and 6 start checked and those with id 0
 * do not, and each list compares an item's first check with its current one.
 */
using System.Linq;
using PMSModule.Forms.Fleet.VesselCatalogue.Job.ViewModel;
using PMSModule.UIEntities;
using Xunit;

namespace PMS.Tests.Fleet
{
    public class JobPeriodEditingTests
    {
        static UI_JobPeriodTypeCheckedItem Item(int id, string name)
        {
            return new UI_JobPeriodType<UI_JobPeriod>(new UI_JobPeriod { Id = id }, name);
        }

        [Fact]
        public void CheckingAndUncheckingPeriodsGivesThePeriodsToAddDeleteAndKeep()
        {
            var stored = Item(5, "Running hours");
            var removed = Item(6, "Calendar");
            var added = Item(0, "Starts");
            var offered = Item(0, "Cycles");
            var list = new JobPeriodCollectionEditViewModel(new[] { stored, removed, added, offered }.ToList());

            // Stored and still checked is kept, stored and unchecked is deleted, new and checked
            // is added; the new unchecked period is in none of these lists.
            Assert.True(stored.IsChecked);
            Assert.False(added.IsChecked);
            removed.IsChecked = false;
            added.IsChecked = true;

            Assert.Equal(new[] { added.Period }, list.GetCheckForAddingPeriods());
            Assert.Equal(new[] { removed.Period }, list.GetCheckForDeletinPeriods());
            Assert.Equal(new[] { stored.Period }, list.GetCheckForSavingPeriods());
            // The checked and unchecked lists keep the items in the order they were given.
            Assert.Equal(new[] { "Running hours", "Starts" }, list.GetOnlyCheckedPeriods().Select(p => p.PeriodName));
            Assert.Equal(new[] { "Calendar", "Cycles" }, list.GetOnlyUnCheckedPeriods().Select(p => p.PeriodName));
        }
    }
}
