/*
 * Covers three small pieces. The ValidatorVM checks return a resource error text or null for valid
 * input. The text search view model steps round between finds. The admin task tool's non-public
 * Main, called through reflection, returns exit codes.
 */
using System.IO;
using System.Reflection;
using MVVMHelper.Controls.SearchPanel;
using MVVMHelper.Validators;
using Texts = Resources.Properties.Resources;
using Xunit;

namespace PMS.Tests.Foundation
{
    public class ValidatorAndAdminTests
    {
        [Fact]
        public void ValidatorsReturnTheErrorTextOrNull()
        {
            // Blank text counts as empty. With limits 1 and 2, three characters give an error and
            // two pass.
            Assert.Equal(Texts.txtEnterData, ValidatorVM.String_CheckOnEmpty("  "));
            Assert.NotNull(ValidatorVM.String_CheckOnEmpty("abc", 1, 2));
            Assert.Null(ValidatorVM.String_CheckOnEmpty("ab", 1, 2));
            Assert.Equal(Texts.txtNotSelected, ValidatorVM.SelectedId_CheckOnEmpty(0));
            Assert.Null(ValidatorVM.SelectedId_CheckOnEmpty(7));
            Assert.NotNull(ValidatorVM.Int_CheckOnInRange(24, 0, 23));
            // Zero fails when the last argument is false and passes when it is true, so that flag
            // decides whether the lower bound itself is allowed.
            Assert.Equal(Texts.txtEnterFloatDataPositive, ValidatorVM.Decimal_CheckOnInRange(0, 0, decimal.MaxValue, false));
            Assert.Null(ValidatorVM.Decimal_CheckOnInRange(0, 0, decimal.MaxValue, true));
            Assert.Equal(Texts.txtEnterData, ValidatorVM.CheckOnNull(null));
            // An empty path passes when the flag is false, an existing directory passes when it is
            // true, and a fresh random name gives the not-exist text.
            Assert.Null(ValidatorVM.CheckOnIsDirectoryExist("", false));
            Assert.Null(ValidatorVM.CheckOnIsDirectoryExist(Path.GetTempPath(), true));
            Assert.Equal(Texts.txtDirectoryNotExist, ValidatorVM.CheckOnIsDirectoryExist(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), true));
        }

        class Search : TextSearchViewModel
        {
            public int Selected;
            /// <summary>
            /// The find count equals the text length, so "abc" gives three finds numbered 1 to 3,
            /// and Select records which one is current.
            /// </summary>
            protected override int GetCountOfFound(string text) => text.Length;
            protected override void Select() => Selected = BaseSearchVM.Current;
        }

        [Fact]
        public void TextSearchSelectsTheFirstFindAndGoesRound()
        {
            var search = new Search();
            search.BaseSearchVM.Text = "abc";
            Assert.Equal(1, search.Selected);
            // Going back from the first find wraps to the last, 3, and going forward from there
            // wraps to 1. After Clear the count is 0 and Next cannot run.
            search.BaseSearchVM.PreviousCommand.Execute();
            Assert.Equal(3, search.Selected);
            search.BaseSearchVM.NextCommand.Execute();
            Assert.Equal(1, search.Selected);
            search.Clear();
            Assert.Equal(0, search.BaseSearchVM.Count);
            Assert.False(search.BaseSearchVM.NextCommand.CanExecute());
        }

        [Fact]
        public void AdminTaskManagerReportsBadArgumentsAndFailedFiles()
        {
            var main = typeof(AdminTaskManager.TaskManager).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            int Run(params string[] args) => (int)main.Invoke(null, new object[] { args });
            // The expected exit codes are -1 for no arguments or an unknown task number, and -4
            // when task 2 is given a file that does not exist.
            Assert.Equal(-1, Run());
            Assert.Equal(-1, Run("9"));
            Assert.Equal(-4, Run("2", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));
        }
    }
}
