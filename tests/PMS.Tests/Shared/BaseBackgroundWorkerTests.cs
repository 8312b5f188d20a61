/*
 * Checks that the background worker calls its success callback only when the operation returns
 * true, and its failure callback when the operation returns false or throws.
 */
using System;
using System.Threading;
using Shared.Managers;
using Xunit;

namespace PMS.Tests.Shared
{
    public class BaseBackgroundWorkerTests
    {
        /// <summary>
        /// Runs one operation on the worker and waits up to ten seconds for either callback,
        /// returning which one ran; a timeout fails the test.
        /// </summary>
        static string Run(Func<bool> operation)
        {
            string reported = null;
            var done = new ManualResetEventSlim();
            var worker = new BaseBackgroundWorker(e => operation(),
                () => { reported = "success"; done.Set(); },
                () => { reported = "failure"; done.Set(); });
            worker.RunLongOperation_Async();
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            return reported;
        }

        [Fact]
        public void ThePingReportsSuccessOnlyWhenTheOperationSucceeds()
        {
            Assert.Equal("success", Run(() => true));
            Assert.Equal("failure", Run(() => false));
            // An exception from the operation is reported as failure rather than escaping the
            // worker.
            Assert.Equal("failure", Run(() => { throw new InvalidOperationException("server unreachable"); }));
        }
    }
}
