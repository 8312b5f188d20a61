/*
 * Exercises the import paginators on small in-memory section trees and lists, checking page
 * contents, the counts reported through out parameters, and where a following or resumed page
 * begins. The tree tests call GetPage repeatedly on one paginator, so each call continues where
 * the previous one stopped, while IncludedEntitiesPaginator is static and is told the number to
 * skip on every call.
 */
using System.Collections.Generic;
using System.Linq;
using ImportExport.Managers.Import.Paginators;
using ImportExport.SerializableEntities;
using Xunit;

namespace PMS.Tests.ImportExport
{
    public class PaginatorTests
    {
        /// <summary>
        /// Builds a section with the given outer id whose sub-sections are the passed children, in
        /// order; with no children the list is empty rather than null.
        /// </summary>
        static SerializableStoreSection Section(int id, params SerializableStoreSection[] children)
        {
            return new SerializableStoreSection { IdOuter = id, SubSections = children.ToList() };
        }

        static List<int> Ids(List<SerializableStoreSection> page)
        {
            return page.Select(i => i.IdOuter).ToList();
        }

        /// <summary>
        /// Two top-level sections, the first holding three children, so the tree has five nodes in
        /// all: 1, 11, 12, 13 and 2.
        /// </summary>
        static List<SerializableStoreSection> Tree()
        {
            return new List<SerializableStoreSection> { Section(1, Section(11), Section(12), Section(13)), Section(2) };
        }

        [Fact]
        public void ATreePageHoldsAtMostItsSizeAndTheCutChildrenStartTheNextPage()
        {
            // Page size 3 with a start of 0; the lambda tells the paginator how to reach a node's
            // children.
            var paginator = new TreeListPaginator<SerializableStoreSection>(Tree(), 3, 0, i => i.SubSections);
            int actual;

            var first = paginator.GetPage(out actual);
            // Node 1 with its children 11 and 12 fills the three places, so child 13 is cut from
            // the first page.
            Assert.Equal(3, actual);
            Assert.Equal(new[] { 1 }, Ids(first));
            Assert.Equal(new[] { 11, 12 }, Ids(first[0].SubSections));

            var second = paginator.GetPage(out actual);
            Assert.Equal(2, actual);
            // The cut child comes first on the next page, ahead of the remaining top-level section
            // 2: two nodes, below the page size.
            Assert.Equal(new[] { 13, 2 }, Ids(second));

            // Once all five nodes are paged the paginator returns null, not an empty list.
            Assert.Null(paginator.GetPage(out actual));
        }

        [Fact]
        public void AResumedTreeImportSkipsTheNodesAlreadyImported()
        {
            // A start of 3 skips the three nodes the first page held (1, 11 and 12), so this page
            // matches the second page of the test above.
            var paginator = new TreeListPaginator<SerializableStoreSection>(Tree(), 3, 3, i => i.SubSections);
            int actual;
            Assert.Equal(new[] { 13, 2 }, Ids(paginator.GetPage(out actual)));
        }

        [Fact]
        public void APageOfEntitiesWithIncludedOnesEndsWithTheEntityThatReachesTheLimit()
        {
            var list = new List<SerializableStoreSection> { Section(1, Section(11)), Section(2, Section(21), Section(22)), Section(3) };
            int actual;

            // With each entity counted together with its sub-sections, 1 weighs 2 and 2 weighs 3;
            // the total passes the limit of 4 at section 2 and the page ends there, while actual
            // counts entities, not weight.
            var page = IncludedEntitiesPaginator<SerializableStoreSection>.GetPage(0, 4, out actual, list, i => i.SubSections.Count);
            Assert.Equal(new[] { 1, 2 }, Ids(page));
            Assert.Equal(2, actual);

            // The first argument is the number of entities to skip: after 2 only section 3 is
            // left, and after 3 nothing is, so the result is null.
            Assert.Equal(new[] { 3 }, Ids(IncludedEntitiesPaginator<SerializableStoreSection>.GetPage(2, 4, out actual, list, i => i.SubSections.Count)));
            Assert.Null(IncludedEntitiesPaginator<SerializableStoreSection>.GetPage(3, 4, out actual, list, i => i.SubSections.Count));
        }

        [Fact]
        public void AnImportPageMovesOnByTheNumberThePageReports()
        {
            var list = Enumerable.Range(1, 5).Select(i => Section(i)).ToList();
            var asked = new List<int>();
            // Starting at 1 with pages of 2, the callback records each skip it is asked for and
            // reports how many items it returned; an empty slice gives null, which ends the loop
            // below.
            var paginator = new ImportPaginator<SerializableStoreSection>(list, 1, 2, (int skip, int number, out int actualNumber) =>
            {
                asked.Add(skip);
                var page = list.Skip(skip).Take(number).ToList();
                actualNumber = page.Count;
                return page.Count > 0 ? page : null;
            }, null);
            int actual;

            while (paginator.GetNext(out actual) != null) { }

            // Each skip is the previous one plus the count reported: 1, then 1 + 2, then 3 + 2,
            // where the empty page stops the paging.
            Assert.Equal(new[] { 1, 3, 5 }, asked);
        }
    }
}
