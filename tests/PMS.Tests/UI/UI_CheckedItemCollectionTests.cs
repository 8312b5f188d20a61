/*
 * Checks that deleting from a checked-item collection marks a preloaded item for deleting, drops
 * an item that was only pending addition, and fires the change callback.
 */
using System.Collections.Generic;
using UI;
using Xunit;

namespace PMS.Tests.UI
{
    public class UI_CheckedItemCollectionTests
    {
        [Fact]
        public void Delete_MarksExistingItemAndDropsPendingOne()
        {
            var changes = 0;
            var items = new UI_CheckedItemCollection<string>(new List<string> { "a" }, () => changes++);
            items.AddChecked("b");
            items.AddChecked("c");

            Assert.True(items.Delete("a"));
            Assert.True(items.Delete("b"));
            Assert.False(items.Delete("x"));

            Assert.Equal(new[] { "a" }, items.GetItemsByState(UI_CheckedState.CheckForDeleting));
            Assert.Equal(new[] { "c" }, items.GetItemsByState(UI_CheckedState.CheckForAdding));
            Assert.Equal(2, items.Find(i => i.ItemObject == "c").AddingIndexNum);
            // Four callbacks are expected: two adds and two successful deletes, while the failed
            // delete of "x" adds none.
            Assert.Equal(4, changes);
        }
    }
}
