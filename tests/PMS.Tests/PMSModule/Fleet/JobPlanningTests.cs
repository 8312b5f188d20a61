/*
 * Tests job planning: the calendar grid of days, the number of planned executions in a range,
 * per-day plan counts and commands, the next due value and margin taken from the last execution of
 * a job period, period ordering, and a plan built from a postponement alone. Every builds calendar
 * periods through PMS_JobPeriod's CalendarPeriodBySelf, and the counter rows read the current
 * value from a counter whose last log record is set in each test.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BaseLib.AdditionalTypes;
using DBServices.PMS;
using PMSModule;
using PMSModule.UI;
using PMSModule.UIEntities;
using PMSModule.UI.Job;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning;
using Xunit;

namespace PMS.Tests.PMSModule.Fleet
{
    public class JobPlanningTests
    {
        /// <summary>
        /// Builds a calendar period from years, months and days, passing null parts through
        /// unchanged.
        /// </summary>
        static UI_JobDatePeriod Every(int? years, int? months, int? days)
        {
            var period = new PMS_JobPeriod();
            period.CalendarPeriodBySelf.SetDateValues(years, months, days);
            return new UI_JobDatePeriod(period.CalendarPeriodBySelf);
        }

        [Fact]
        public void CalendarShowsWholeWeeksFromMondayToSunday()
        {
            var period = new Period();
            period.SetPeriod(new DateTime(2024, 5, 1), new DateTime(2024, 5, 31));
            var days = JobPlanHistoryManager.GenerateDaysForCalendar(period);

            // May 2024 runs from a Wednesday to a Friday, so the grid spans Monday 29 April to
            // Sunday 2 June: five whole weeks, 35 days, each one day after the last.
            Assert.Equal(35, days.Count);
            Assert.Equal(new DateTime(2024, 4, 29), days.First().Date);
            Assert.Equal(new DateTime(2024, 6, 2), days.Last().Date);
            Assert.True(days.Zip(days.Skip(1), (a, b) => (b.Date - a.Date).Days).All(step => step == 1));
        }

        [Fact]
        public void NumberOfPlannedJobsFollowsThePeriod()
        {
            // Starting on 31 January tests month steps into shorter months; 30 days later is 1
            // March in the leap year, and 30 days over 7 give 4.
            var from = new DateTime(2024, 1, 31);
            // Whole days divide the range.
            Assert.Equal(4, JobPlanHistoryManager.GetNumberOfJobForPeriod(Every(null, null, 7), from, from.AddDays(30)));
            // Months step from the last plan date, which keeps the 29th after February.
            Assert.Equal(11, JobPlanHistoryManager.GetNumberOfJobForPeriod(Every(null, 1, null), from, new DateTime(2024, 12, 31)));
            // One year and one day from 31 January 2024 reaches 1 February 2025, which the range
            // includes, and a second step would not fit, so 1.
            Assert.Equal(1, JobPlanHistoryManager.GetNumberOfJobForPeriod(Every(1, 0, 1), from, new DateTime(2025, 2, 1)));
            // A counter interval below a day counts as one day.
            Assert.Equal(30, JobPlanHistoryManager.GetNumberOfJobForPeriod(0, from, from.AddDays(30)));
        }

        [Fact]
        public void DayCountsItsPlansByResultAndOpensOnlyWhenItHasAList()
        {
            Func<JobPlanResult, UI_JobPlan> plan = result => new UI_JobPlan { Result = result };
            var day = new UI_PlanForDay(DateTime.Today.AddDays(-1));
            // A past day with no plan list is fictive and empty, with nothing planned.
            Assert.True(day.IsFictive && day.IsPlanEmpty);
            Assert.Equal(0, day.Num_Planned);

            day.SetPlanList(new List<UI_JobPlan> { plan(JobPlanResult.Executed), plan(JobPlanResult.None), plan(JobPlanResult.NotExecuted), plan(JobPlanResult.Executed) });
            // Two executed, one not executed and one with no result, which counts as planned.
            Assert.Equal(new[] { 2, 1, 1 }, new[] { day.Num_Executed, day.Num_NonExecuted, day.Num_Planned });
            // The day before today has a missed plan among these; the same list dated today has
            // none.
            Assert.True(day.HasMissPlan);
            Assert.False(new UI_PlanForDay(DateTime.Today, day.PlanList).HasMissPlan);

            DateTime? shown = null;
            var fictive = new UI_PlanForDay(DateTime.Today);
            fictive.SetCommand(date => shown = date);
            fictive.ShowDayCommand.Execute();
            // The fictive day ignores the command it is given; the day with a list passes its own
            // date to it.
            Assert.Null(shown);
            day.SetCommand(date => shown = date);
            day.ShowDayCommand.Execute();
            Assert.Equal(day.Date, shown);
        }

        [Fact]
        public void NextDueAndMarginComeFromTheLastExecutionOfTheSamePeriod()
        {
            var counter = new PMS_Counter { CounterType = new PMS_CounterType() };
            counter.LastLogRecord = new PMS_CounterLogRecord { Counter = counter, Value = 1450, ReadoutDate = DateTime.Today };
            var byCounter = new UI_JobPeriod { PeriodBySelf = 500, RefObject_Counter = new PMS_Object_Counter { IdCounterType = 3, IdCounter = 9, Counter = counter } };
            var byCalendar = new UI_JobPeriod();
            byCalendar.CalendarPeriodBySelf.Value_inDays = 30;
            var executed = new PMS_JobHistoryRecord
            {
                HistoryCounterRecords = new ObservableCollection<PMS_JobHistoryCounterRecord>
                {
                    new PMS_JobHistoryCounterRecord { IdCounterType = 2, IdCounter = 4, CounterValue = 90 },
                    new PMS_JobHistoryCounterRecord { DateValue = DateTime.Today.AddDays(-40) },
                    new PMS_JobHistoryCounterRecord { IdCounterType = 3, IdCounter = 9, CounterValue = 1200 }
                }
            };

            var counterRow = new UI_JobHistCounterValueWithPeriodRecord(byCounter, executed);
            // Only the history record with the same counter type 3 and counter 9 counts: 1200 +
            // 500 = 1700 is next due, and with the counter at 1450 the margin is 250.
            Assert.Equal(1700, counterRow.NextCounterValue);
            Assert.Null(counterRow.NextDateValue);
            Assert.Equal(250, counterRow.RemainValue);

            // The calendar margin is not checked here: it reads the install type, which other tests switch.
            var calendarRow = new UI_JobHistCounterValueWithPeriodRecord(byCalendar, executed);
            // The calendar row takes the record with a date: 40 days ago plus 30 is ten days ago,
            // with no counter value.
            Assert.Equal(DateTime.Today.AddDays(-10), calendarRow.NextDateValue);
            Assert.Null(calendarRow.NextCounterValue);

            // A counter kept only as a model has no margin; a counter type never executed has no history.
            byCounter.RefObject_Counter.IdCounter = null;
            // The row reads the period when asked, so clearing the counter id afterwards removes
            // the margin.
            Assert.Null(counterRow.RemainValue);
            byCounter.RefObject_Counter.IdCounterType = 5;
            // Type 5 matches no history record, so a new row has no history for the period.
            Assert.False(new UI_JobHistCounterValueWithPeriodRecord(byCounter, executed).HasHistForPeriod);
        }

        [Fact]
        public void ANewCalendarReadingHasNoNextDateUntilItsDateIsEntered()
        {
            var byCalendar = new UI_JobPeriod();
            byCalendar.CalendarPeriodBySelf.Value_inDays = 30;
            // A row made without an executed record starts with an empty reading, so its next date
            // appears only once that reading's date is entered: today plus 30.
            var row = new UI_JobHistCounterValueWithPeriodRecord(byCalendar);

            Assert.Null(row.NextDateValue);
            row.HistCounterValue.DateValue = DateTime.Today;
            Assert.Equal(DateTime.Today.AddDays(30), row.NextDateValue);
        }

        [Fact]
        public void PeriodsSortWhenACalendarPeriodStandsBeforeACounterPeriod()
        {
            var byCalendar = new UI_JobPeriod();
            byCalendar.CalendarPeriodBySelf.Value_inDays = 30;
            var byCounter = new UI_JobPeriod { PeriodBySelf = 500, RefObject_Counter = new PMS_Object_Counter { IdCounterType = 3, IdCounter = 9 } };
            var periods = new List<UI_JobPeriod> { byCalendar, byCounter };

            // Sorting has to compare a calendar period with a counter period; the result keeps the
            // calendar period first.
            periods.Sort();
            Assert.Equal(new[] { byCalendar, byCounter }, periods);
        }

        [Fact]
        public void CounterPlanFromAPostponementAloneHasNoProjectedDate()
        {
            var counter = new PMS_Counter { CounterType = new PMS_CounterType() };
            counter.LastLogRecord = new PMS_CounterLogRecord { Counter = counter, Value = 1450, ReadoutDate = DateTime.Today };
            var byCounter = new UI_JobPeriod { PeriodBySelf = 500, RefObject_Counter = new PMS_Object_Counter { IdCounterType = 3, IdCounter = 9, Counter = counter } };
            var postponed = new UI_JobHistoryCounterRecord(new PMS_JobHistoryCounterRecord { IdCounterType = 3, IdCounter = 9, CounterValue_PostponedTo = 1700 });

            // Without a last execution the plan still comes from the postponement, but no date can be projected.
            var row = new NextExecutingInformationForJobPeriodViewModel(byCounter, null, postponed, true, DateTime.Today);
            // The 1700 planned comes from the postponement record, while the date stays null
            // though the counter reads 1450.
            Assert.Equal(1700, row.CounterValue_Plan);
            Assert.Null(row.DateValue_Plan);
        }
    }
}
