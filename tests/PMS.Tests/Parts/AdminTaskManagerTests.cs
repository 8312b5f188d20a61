/*
 * Runs the admin task program's non-public static Main through reflection with different arguments
 * and checks that each task returns its own exit code.
 */
using System.IO;
using System.Reflection;
using Xunit;

namespace PMS.Tests.Parts
{
    public class AdminTaskManagerTests
    {
        [Fact]
        public void EachTaskTellsTheProgramItsOwnFailure()
        {
            var main = typeof(AdminTaskManager.TaskManager).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            int Run(params string[] args) => (int)main.Invoke(null, new object[] { args });
            var missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            // Task 1 given a file path that does not exist returns -2, task 3 given a service name
            // that does not exist returns -5, and task 2 with no further arguments returns 0.
            Assert.Equal(-2, Run("1", missing, "Users"));
            Assert.Equal(-5, Run("3", "NoSuchService_" + Path.GetRandomFileName()));
            Assert.Equal(0, Run("2"));
        }
    }
}
