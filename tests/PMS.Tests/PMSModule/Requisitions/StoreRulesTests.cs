/*
 * Checks store rules: the minimum stock of an item, paging of the store list, sorting by grid
 * column, and filtering by location and note. Each test builds its own small data set and drives
 * the class under test directly; PageNavigator's load callback is counted to see when a page
 * change asks for new data.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DBServices;
using DBServices.EDM;
using DBServices.PMS;
using Xunit;

namespace PMS.Tests.StoreAndRequisitions
{
    public class StoreRulesTests
    {
        [Fact]
        public void ShipStoreCountsTheAdditionalMinimumOnlyWhenTheCompanyAllowsIt()
        {
            // On a ship store (IdShip set) with the additional minimum allowed, NumberMin takes
            // NumberMinAdditionaly 4, and stock 2 below it is insufficient.
            var allowed = new PMS_StoreItem(useNumberMinAdditionaly: true) { IdShip = 3, Number = 2, NumberMinAdditionaly = 4 };
            Assert.Equal(4, allowed.NumberMin);
            Assert.True(allowed.IsInsufficient);

            var disallowed = new PMS_StoreItem(useNumberMinAdditionaly: false) { IdShip = 3, Number = 2, NumberMinAdditionaly = 4 };
            // The same item with the additional minimum not allowed has NumberMin 0, so stock 2 is
            // enough.
            Assert.Equal(0, disallowed.NumberMin);
            Assert.False(disallowed.IsInsufficient);

            // Without IdShip the additional minimum counts whatever the flag; stock 4 against
            // minimum 4 is not insufficient, so only stock strictly below the minimum is.
            var companyStore = new PMS_StoreItem(useNumberMinAdditionaly: false) { Number = 4, NumberMinAdditionaly = 4 };
            Assert.Equal(4, companyStore.NumberMin);
            Assert.False(companyStore.IsInsufficient);
        }

        [Fact]
        public void StoreListIsReadPageByPage()
        {
            int loads = 0;
            var navigator = new PageNavigator(50, () => loads++);
            var items = Enumerable.Range(1, 120).AsQueryable();

            Assert.Equal(Enumerable.Range(1, 50), navigator.Page(items));
            // 120 items at 50 a page give 3 pages: 50, 50 and 20.
            Assert.Equal(3, navigator.PageCount);
            Assert.False(navigator.PreviousPageCommand.CanExecute());

            navigator.NextPageCommand.Execute();
            navigator.NextPageCommand.Execute();
            // Each Next step runs the load callback once; the earlier Page call did not, since the
            // count is 2 after two steps.
            Assert.Equal(2, loads);
            // Page 3 skips 100 items and takes the last 20.
            Assert.Equal(Enumerable.Range(101, 20), navigator.Page(items));
            Assert.False(navigator.NextPageCommand.CanExecute());

            // The list became shorter: its last page is shown.
            Assert.Equal(51, navigator.Page(Enumerable.Range(1, 60).AsQueryable()).First());
            // 60 items make only 2 pages, so page 3 is pulled back to page 2, items 51 to 60.
            Assert.Equal(2, navigator.PageNumber);
            navigator.Reset();
            Assert.Equal(1, navigator.PageNumber);
        }

        [Fact]
        public void GridColumnNamesTheSortAndEqualValuesKeepTheRegistrationOrder()
        {
            // A grid column's binding path maps to a sort parameter; a path with no mapping throws
            // a plain Exception.
            Assert.Equal(PMS_StoreItemSorter.StoreItemSortParameters.SpareLib_Name, new PMS_StoreItemSorter("SpareLib.Name", null).SortParameter);
            Assert.Throws<Exception>(() => new PMS_StoreItemSorter("Note", null));

            var items = new[]
            {
                new pms_StoreItem { Id = 1, Number = 2 },
                new pms_StoreItem { Id = 2, Number = 5 },
                new pms_StoreItem { Id = 3, Number = 5 }
            }.AsQueryable();
            var byNumber = new PMS_StoreItemSorter(PMS_StoreItemSorter.StoreItemSortParameters.Number, ListSortDirection.Descending);
            // Descending by Number puts the 5s before 2, and the tied ids 2 and 3 keep their input
            // order.
            Assert.Equal(new[] { 2, 3, 1 }, byNumber.Sort(items).Select(item => item.Id));
        }

        [Fact]
        public void SearchByLocationTakesTheMainStoreAnyLocationOrOne()
        {
            var items = new[]
            {
                new pms_StoreItem { Id = 1, IdStoreLocation = null, Note = "top shelf" },
                new pms_StoreItem { Id = 2, IdStoreLocation = 7, Note = "box" },
                new pms_StoreItem { Id = 3, IdStoreLocation = 7, Note = "shelf 2" }
            }.AsQueryable();
            Func<PMS_StoreItemFilterCondition, int[]> ids = filter => filter.Apply(items).Select(item => item.Id).ToArray();

            // TypeItem.None as location picks items with no location, the main store.
            Assert.Equal(new[] { 1 }, ids(new PMS_StoreItemFilterCondition { IdLocation = (int)TypeItem.None }));
            Assert.Equal(new[] { 2, 3 }, ids(new PMS_StoreItemFilterCondition { IdLocation = 7 }));
            // All locations, with the note trimmed and matched as a part: "top shelf" and "shelf
            // 2".
            Assert.Equal(new[] { 1, 3 }, ids(new PMS_StoreItemFilterCondition { IdLocation = (int)TypeItem.All, Note = " shelf " }));
            // A copied condition filters like its source: location 7 and note "shelf" leave only
            // item 3.
            Assert.Equal(new[] { 3 }, ids(new PMS_StoreItemFilterCondition(new PMS_StoreItemFilterCondition { IdLocation = 7, Note = "shelf" })));
        }
    }
}
