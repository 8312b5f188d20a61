/*
 * Tests check ManagedValidator: it runs a supplied check that returns whether there is an error
 * and gives its text, and it shows the result of the last run through ShowError and ErrorText.
 */
using Resources.Validators;
using Xunit;

namespace PMS.Tests.Parts
{
    public class ManagedValidatorTests
    {
        [Fact]
        public void AFailedCheckShowsItsTextAndStopsTheSave_APassedOneClearsIt()
        {
            string error = "Choose a file";
            var validator = new ManagedValidator((out string text) => { text = error; return error != null; });

            // The file forms stop saving on true.
            Assert.True(validator.Validate());
            Assert.True(validator.ShowError);
            Assert.Equal("Choose a file", validator.ErrorText);

            // Once the check passes, the error flag and text are both cleared.
            error = null;
            Assert.False(validator.Validate());
            Assert.False(validator.ShowError);
            Assert.Null(validator.ErrorText);
        }

        [Fact]
        public void AValidatorWithoutACheckFindsNoError()
        {
            // With a null check, Validate returns false, so nothing blocks a save.
            Assert.False(new ManagedValidator(null).Validate());
        }
    }
}
