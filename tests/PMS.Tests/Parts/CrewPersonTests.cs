/*
 * Checks that a crew person is valid only with a non-blank name and a rank, with the indexer
 * giving an error text for each missing field.
 */
using EQUIPAGEModule.UI;
using Xunit;

namespace PMS.Tests.Parts
{
    public class CrewPersonTests
    {
        [Fact]
        public void APersonIsSavedOnlyWithANameAndARank()
        {
            // A name of spaces counts as missing.
            var person = new UI_Person { Name = " " };
            Assert.False(person.IsValid());
            Assert.NotNull(person["Name"]);
            Assert.NotNull(person["IdRank"]);

            person.Name = "Ivanov";
            person.IdRank = 3;
            Assert.True(person.IsValid());
        }
    }
}
