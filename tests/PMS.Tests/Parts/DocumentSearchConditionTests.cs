/*
 * Checks the document search condition: empty or blank text is stored as null, equality ignores
 * letter case, and the change event fires for property changes and for Clear.
 */
using DMSModule.ViewModels.DMS.DocumentManagement;
using Xunit;

namespace PMS.Tests.Parts
{
    public class DocumentSearchConditionTests
    {
        [Fact]
        public void TheSearchRunsAgainOnlyForOtherConditions_CaseAndEmptyTextAside()
        {
            var changes = 0;
            var current = new DocumentSearchConditionViewModel();
            current.PropertiesConditionChanged += () => changes++;
            current.Number = "";
            current.Name = "   ";
            Assert.Null(current.Number);
            Assert.False(current.IsNotEmpty);

            current.Name = "Safety";
            current.FormNumber = "F-1";
            var searched = new DocumentSearchConditionViewModel(current, null);
            current.Name = "SAFETY";
            // A copy taken before the name changed case still equals the current condition, so no
            // new search is needed.
            Assert.True(current.Equals(searched));
            Assert.True(current.IsNotEmpty);

            current.FormNumber = "";
            // Clearing a field that the copy holds makes the conditions differ.
            Assert.False(current.Equals(searched));
            current.Clear();
            Assert.False(current.IsNotEmpty);
            // The count covers the six assignments above and the Clear call.
            Assert.Equal(9, changes);
        }
    }
}
