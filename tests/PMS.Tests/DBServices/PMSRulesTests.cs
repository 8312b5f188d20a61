/*
 * Tests of the planned maintenance rules. They cover next dates from calendar periods, and a job's
 * status from its last execution or postponement and its period. They cover counter-based due
 * states and when an execution counts as late. They also check store stock and reserves, old
 * copies that keep a value from before its first change, and which side manages and exports PMS
 * entities. The last test checks the two ways a new counter reading is entered. The helpers build
 * a calendar period and a started job whose last history record is a single-dated execution.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DBServices;
using DBServices.PMS;
using Xunit;

namespace PMS.Tests.DBServicesCore
{
    public class PMSRulesTests
    {
        static PMS_JobPeriod CalendarPeriod(int months, int notifyDays)
        {
            var period = new PMS_JobPeriod();
            // Sets a period of the given number of months and a notification lead of the given
            // number of days. Years and days of the period stay zero.
            period.CalendarPeriodBySelf.SetDateValues(0, months, 0);
            period.CalendarNotificationBySelf.SetDateValues(0, 0, notifyDays);
            return period;
        }

        static PMS_Job StartedJobExecutedOn(DateTime date, PMS_JobPeriod period)
        {
            var record = new PMS_JobHistoryRecord { RecordType = JobHistRecordType.Executed };
            record.HistoryCounterRecords = new ObservableCollection<PMS_JobHistoryCounterRecord> { new PMS_JobHistoryCounterRecord { DateValue = date } };
            return new PMS_Job { IsStarted = true, Periods = new List<PMS_JobPeriod> { period }, LastHistoryRecord = record };
        }

        [Fact]
        public void NextDateAddsYearsThenMonthsThenDays()
        {
            var period = new PMS_JobPeriod();
            period.CalendarPeriodBySelf.SetDateValues(1, 1, 10);
            // The expected date fits adding years, then months, then days, with the day clamped to
            // the month's end. The 31st of January plus a year stays the 31st of January. Plus a
            // month gives the 28th of February, since the target year is not a leap year, and plus
            // ten days gives the 10th of March.
            Assert.Equal(new DateTime(2021, 3, 10), PMS_JobHistoryCounterRecord.CalculateNextDate(new DateTime(2020, 1, 31), period));
            // The notification was never set, so subtracting it leaves the due date unchanged.
            Assert.Equal(new DateTime(2021, 3, 10), DateSpan.SubtractFrom(period.CalendarNotificationBySelf, new DateTime(2021, 3, 10)));
            Assert.True(period.IsCalendarPeriod);
        }

        [Fact]
        public void JobStatusComesFromTheLastExecutionAndThePeriod()
        {
            // Trace: executed on the 10th of January with a one-month period, the job is due on
            // the 10th of February. Five days of notice start notification on the 5th. The 4th
            // therefore gives None, the 5th Notification, and the due day Overdue. A job that is
            // not started is Stopped, even when past due.
            var job = StartedJobExecutedOn(new DateTime(2024, 1, 10), CalendarPeriod(1, 5));
            job.CalculateStatus(new DateTime(2024, 2, 4));
            Assert.Equal(JobStatus.None, job.Status);
            job.CalculateStatus(new DateTime(2024, 2, 5));
            Assert.Equal(JobStatus.Notification, job.Status);
            job.CalculateStatus(new DateTime(2024, 2, 10));
            Assert.Equal(JobStatus.Overdue, job.Status);

            job.IsStarted = false;
            job.CalculateStatus(new DateTime(2024, 2, 10));
            Assert.Equal(JobStatus.Stopped, job.Status);
        }

        [Fact]
        public void PostponedJobIsOverdueOnlyAfterTheDatePostponedTo()
        {
            var job = StartedJobExecutedOn(new DateTime(2024, 1, 10), CalendarPeriod(1, 5));
            job.LastHistoryRecord.RecordType = JobHistRecordType.Postponed;
            // Postponement moves the limit to the 1st of March. That day itself is still
            // Postponed, and the day after is Overdue.
            job.LastHistoryRecord.HistoryCounterRecords[0].DateValue_PostponedTo = new DateTime(2024, 3, 1);
            job.CalculateStatus(new DateTime(2024, 3, 1));
            Assert.Equal(JobStatus.Postponed, job.Status);
            job.CalculateStatus(new DateTime(2024, 3, 2));
            Assert.Equal(JobStatus.Overdue, job.Status);
        }

        [Fact]
        public void CounterPeriodIsDueByReading()
        {
            // As the expected results show, the last three numbers are the reading, the reading
            // the job is due at, and the reading from which notification starts. With due at 1000
            // and notification from 900, 899 gives None, 950 gives Notification, and 1000 gives
            // Overdue.
            Assert.Equal(JobStatus.None, PMS_Job.StatusOfPeriod(DateTime.Today, null, null, 899, 1000, 900));
            Assert.Equal(JobStatus.Notification, PMS_Job.StatusOfPeriod(DateTime.Today, null, null, 950, 1000, 900));
            Assert.Equal(JobStatus.Overdue, PMS_Job.StatusOfPeriod(DateTime.Today, null, null, 1000, 1000, 900));
        }

        [Fact]
        public void ExecutionIsLateBeyondTheAllowedDaysOrShareOfThePeriod()
        {
            var plan = new DateTime(2024, 2, 10);
            // Three days after the planned date is late when 2 days are allowed, but on time when
            // 3 are allowed. For counters, with a 500 period and 10 as the share, the allowance is
            // 50 over the due reading of 1000. So 1060 is late and 1050 is not. With no planned
            // date and no due reading, even far overdue values are not late.
            Assert.True(PMS_JobHistoryRecord.IsNotOnTime(plan.AddDays(3), plan, null, null, null, 2, 0));
            Assert.False(PMS_JobHistoryRecord.IsNotOnTime(plan.AddDays(3), plan, null, null, null, 3, 0));
            Assert.True(PMS_JobHistoryRecord.IsNotOnTime(null, null, 1060, 1000, 500, 0, 10));
            Assert.False(PMS_JobHistoryRecord.IsNotOnTime(null, null, 1050, 1000, 500, 0, 10));
            Assert.False(PMS_JobHistoryRecord.IsNotOnTime(plan.AddDays(30), null, 5000, null, 500, 0, 0));
        }

        [Fact]
        public void StoreQuantitiesAndReserves()
        {
            // With a stock of 5 and 2 reserved, 3 are free. The stock of 5 is below the minimum of
            // 6. Reserving 7, more than the stock, gives 0 free rather than -2.
            var item = new PMS_StoreItem { Number = 5, NumberMinAdditionaly = 6 };
            item.ReserveCount = 2;
            Assert.Equal(3, item.FreeReserveCount);
            Assert.True(item.IsBelowNumberMin);
            item.ReserveCount = 7;
            Assert.Equal(0, item.FreeReserveCount);

            // A consumption record reports its number as consumption and leaves reception null.
            var consumption = new PMS_StoreInventoryRecord { Number = 4, IsConsumption = true };
            Assert.Equal(4, consumption.ConsumptionNumber);
            Assert.Null(consumption.ReceptionNumber);
        }

        [Fact]
        public void OldCopyKeepsTheValueBeforeTheFirstChange()
        {
            var job = new PMS_Job { Description = "Pump" };
            var copy = new PMS_Job_OldCopy(job);
            // Set_ returns whether the value differs. " Pump " counts as the same as "Pump", so
            // nothing is kept. The change to Valve keeps the original "Pump". For NormPerformance,
            // which the job never set, the kept value is -1. Clear drops every kept value.
            Assert.False(copy.Set_Description(" Pump "));
            Assert.Null(copy.Description);
            Assert.True(copy.Set_Description("Valve"));
            Assert.Equal("Pump", copy.Description);
            Assert.True(copy.Set_NormPerformance(5));
            Assert.Equal(-1, copy.NormPerformance);
            copy.Clear();
            Assert.Null(copy.Description);

            var period = CalendarPeriod(6, 0);
            var periodCopy = new PMS_JobPeriod_OldCopy(period);
            // The period's own values of 0 years, 6 months and 0 days count as no change. A
            // different period is a change, and the copy keeps 0, 6, 0.
            Assert.False(periodCopy.Set_CalendarePeriod(0, 6, 0));
            Assert.True(periodCopy.Set_CalendarePeriod(1, 0, 0));
            Assert.Equal(new int?[] { 0, 6, 0 }, new[] { periodCopy.Period_year, periodCopy.Period_month, periodCopy.Period_day });
        }

        [Fact]
        public void PmsEntitySpecificityFollowsItsMarkers()
        {
            // A ship spare is managed by both sides, is exported by both, and belongs to one ship.
            // A counter log record is managed and exported only by the ship.
            var spare = ((ChangingEntity)new PMS_Spare_Ship()).Specificity;
            Assert.Equal(ChangingEntitySpecificity.Manager.Both, spare.ManagedBy);
            Assert.True(spare.IsExportedByShip && spare.IsExportedByCompany && spare.IsOwnedByParticularShip);

            var counterRecord = ((ChangingEntity)new PMS_CounterLogRecord()).Specificity;
            Assert.Equal(ChangingEntitySpecificity.Manager.Ship, counterRecord.ManagedBy);
            Assert.True(counterRecord.IsExportedByShip);
            Assert.False(counterRecord.IsExportedByCompany);
        }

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

            // Trace: with the last reading at 1000.5, an increase of 50 gives 1050.5. Typing 1200
            // instead gives an increase of 1200 - 1000.5 = 199.5.
            record.Increase = 50;
            Assert.Equal(1050.5m, record.Value);
            record.Value = 1200;
            Assert.Equal(199.5m, record.Increase);
        }
    }
}
