/*
 * Drives LoadingReportDataViewModel with a load delegate that counts runs and cancellations and
 * signals start and finish through semaphores. It checks that calling LoadData while a load runs
 * cancels it and starts a new one, and that StopLoadingData cancels without restarting.
 */
using System.Threading;
using ReportsHelper.ReportsFormType;
using Xunit;

namespace PMS.Tests.UIMessager
{
    public class LoadingReportDataTests
    {
        [Fact]
        public void ANewLoadStopsTheRunningOneAndStartsAgainWhileStopOnlyStops()
        {
            int runs = 0, stopped = 0;
            var started = new SemaphoreSlim(0);
            var finished = new SemaphoreSlim(0);
            LoadingReportDataViewModel loader = null;
            loader = new LoadingReportDataViewModel(e =>
            {
                // The run number decides behaviour below, so it is taken atomically before any
                // waiting.
                int run = Interlocked.Increment(ref runs);
                started.Release();
                // The second run ends at once; the others wait to be stopped.
                while (run != 2 && loader.IsContinueLoadData(e))
                    Thread.Sleep(5);
                if (e.Cancel)
                    Interlocked.Increment(ref stopped);
                finished.Release();
                return true;
            });

            loader.LoadData();
            Assert.True(started.Wait(5000));
            loader.LoadData();
            // Run 1 sees cancellation and counts as stopped; run 2 ends at once without
            // cancellation, giving runs 2 and stopped 1.
            Assert.True(finished.Wait(5000) && finished.Wait(5000));
            Assert.Equal(2, runs);
            Assert.Equal(1, stopped);

            Thread.Sleep(100);
            loader.LoadData();
            // Run 2 left one start signal that nothing awaited, so two waits are needed before run
            // 3 is surely under way.
            Assert.True(started.Wait(5000) && started.Wait(5000));
            loader.StopLoadingData();
            Assert.True(finished.Wait(5000));
            // The pause gives any unwanted restart time to happen; runs must still be 3.
            Thread.Sleep(200);
            Assert.Equal(3, runs);
            Assert.Equal(2, stopped);
        }
    }
}
