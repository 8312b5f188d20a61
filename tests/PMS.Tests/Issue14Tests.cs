using System;
using DBServices.PMS;
using Xunit;

namespace PMS.Tests.Fleet
{
    public class Issue14Tests
    {
        /// <summary>
        /// The counter value entry binds its value box to the new record's Value and its increase
        /// box to Increase: a typed increase saves the current value plus the increase, a typed
        /// value saves itself.
        /// </summary>
        [Fact]
        public void NewReadingSavesTheTypedValueOrTheCurrentValuePlusTheTypedIncrease()
        {
            var counter = new PMS_Counter { CounterType = new PMS_CounterType() };
            counter.LastLogRecord = new PMS_CounterLogRecord { Counter = counter, Value = 1000.5m, ReadoutDate = new DateTime(2024, 5, 10) };
            var record = new PMS_CounterLogRecord { LastLogRecord = counter.LastLogRecord, Value = counter.Value, Counter = counter };

            record.Increase = 50;
            Assert.Equal(1050.5m, record.Value);
            record.Value = 1200;
            Assert.Equal(199.5m, record.Increase);
        }
    }
}
