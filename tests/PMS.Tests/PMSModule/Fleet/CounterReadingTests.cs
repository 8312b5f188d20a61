/*
 * Tests CounterUtils.HasErrorIncrease, which flags a new counter reading that grows more than the
 * counter type's daily limit allows since the last reading, or since a correction when one is
 * passed. CounterRead builds a counter whose last log record holds the given value and date.
 */
using System;
using DBServices.PMS;
using PMSModule;
using Xunit;

namespace PMS.Tests.Fleet
{
    public class CounterReadingTests
    {
        static PMS_Counter CounterRead(decimal value, DateTime date, decimal? maxIncreasePerDay)
        {
            var counter = new PMS_Counter { CounterType = new PMS_CounterType { MaxIncreasePerDay = maxIncreasePerDay } };
            counter.LastLogRecord = new PMS_CounterLogRecord { Counter = counter, Value = value, ReadoutDate = date };
            return counter;
        }

        [Fact]
        public void NewReadingMayGrowAtMostTheDailyLimitForEachDayCountedFromTheLastReading()
        {
            var counter = CounterRead(1000, new DateTime(2024, 5, 10), 24);
            // Three days counted (10th to 12th): the limit is 1072.
            Assert.False(CounterUtils.HasErrorIncrease(counter, 1072, new DateTime(2024, 5, 12)));
            Assert.True(CounterUtils.HasErrorIncrease(counter, 1073, new DateTime(2024, 5, 12)));
            // A reading dated before the last one may not exceed it.
            Assert.True(CounterUtils.HasErrorIncrease(counter, 1001, new DateTime(2024, 5, 9)));
            // Without a daily limit any growth is accepted.
            Assert.False(CounterUtils.HasErrorIncrease(CounterRead(1000, new DateTime(2024, 5, 10), null), 5000, new DateTime(2024, 5, 11)));
        }

        [Fact]
        public void CorrectedReadingIsCheckedFromTheLastCorrectionWhenThereIsOne()
        {
            // The correction of 500 on 1 May replaces the last reading as the base; a reading on
            // the same day counts as one day, so 510 passes and 511 fails.
            var counter = CounterRead(1000, new DateTime(2024, 5, 10), 10);
            Assert.False(CounterUtils.HasErrorIncrease(counter, 510, new DateTime(2024, 5, 1), 500, new DateTime(2024, 5, 1)));
            Assert.True(CounterUtils.HasErrorIncrease(counter, 511, new DateTime(2024, 5, 1), 500, new DateTime(2024, 5, 1)));
            // With null correction arguments the last reading is the base again: 1000 + 3 × 10 =
            // 1030 is the limit on the 12th, so 1200 fails.
            Assert.True(CounterUtils.HasErrorIncrease(counter, 1200, new DateTime(2024, 5, 12), null, null));
        }
    }
}
