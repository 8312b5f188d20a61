/*
 * Checks the choice list built from objects: optional All and Not selected entries come first, the
 * Not selected title can be replaced, and entries are found and hashed by kind for those special
 * entries and by the object for ordinary ones.
 */
using System.Collections.Generic;
using System.Linq;
using UI;
using Xunit;
using Texts = UI.Properties.Resources;

namespace PMS.Tests.Parts
{
    public class UI_ItemCollectionTests
    {
        [Fact]
        public void ChoiceListsPutAllThenNotSelectedFirst_AndFindAnEntryByKindOrByObject()
        {
            var items = new UI_ItemCollection<string>(new List<string> { "Master", "Cook" }, true, true);

            Assert.Equal(new[] { Texts.txtAll, Texts.txtNotSelected, "Master", "Cook" }, items.Select(i => i.Title));
            // With only Not selected asked for and no objects, the list holds that one entry under
            // the given title.
            Assert.Equal("Nobody", new UI_ItemCollection<string>(new List<string>(), false, true, "Nobody").Single().Title);

            // Special entries match by kind whatever their title, so None is found at index 1; an
            // object not in the list gives -1.
            Assert.Equal(1, items.IndexOf(new UI_Item<string>(UI_TypeItem.None, "another title")));
            Assert.Equal(3, items.IndexOf(new UI_Item<string>("Cook")));
            Assert.Equal(-1, items.IndexOf(new UI_Item<string>("Bosun")));
        }

        [Fact]
        public void EqualEntriesCountOnceInAHashedSet()
        {
            var set = new HashSet<UI_Item<string>> { new UI_Item<string>("Cook"), new UI_Item<string>("Cook"),
                                                     new UI_Item<string>(UI_TypeItem.All, "x"), new UI_Item<string>(UI_TypeItem.All, "y") };
            // Two Cook items and two All items with different titles collapse to 2 entries.
            Assert.Equal(2, set.Count);
        }
    }
}
