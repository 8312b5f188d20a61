/*
 * Pairs a job period, either calendar-based or counter-based, with its matching history counter
 * record and derives the next due counter value, the next due date and what remains until then.
 * Each of the three constructors sets Period and HistCounterValue in a different way: by picking
 * the record out of a history record, by rebuilding a period from a stand-alone counter record, or
 * by creating a fresh counter record for a period. When a record is present, the constructor
 * subscribes to its PropertyChanged. Changes to DateValue or CounterValue are then re-raised as
 * changes of the derived properties, so bound views refresh.
 */
using DBServices.PMS;
using PMSModule.UI.Directories;
using System;
using System.ComponentModel;
using System.Linq;

namespace PMSModule.UIEntities
{
    public class UI_JobHistCounterValueWithPeriodRecord:INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }


        public UI_JobPeriod Period { get; private set; }

        public PMS_JobHistoryCounterRecord HistCounterValue { get; private set; }




        /// <summary>
        /// Gates every derived value: with no matching history record, NextCounterValue,
        /// NextDateValue and RemainValue are all null.
        /// </summary>
        public bool HasHistForPeriod { get { return HistCounterValue != null; } }




        public decimal? NextCounterValue
        {
            get
            {
                // Counter periods only. Example: CounterValue 1200 with Period 250 gives 1450; a
                // null CounterValue or Period makes the lifted sum null.
                if (!HasHistForPeriod || Period.IsCalendarPeriod)
                    return null;
                decimal? i = HistCounterValue.CounterValue;
                decimal? p = Period.Period;
                return i + p;
            }
        }

        public DateTime? NextDateValue
        {
            get
            {
                // The next date exists only for calendar periods with history whose DateValue is set.
                if (!HasHistForPeriod || !Period.IsCalendarPeriod)
                    return null;
                DateTime? LastDate = HistCounterValue.DateValue;
                if (!LastDate.HasValue)
                    return null;
                return PMS_JobHistoryCounterRecord.CalculateNextDate(LastDate.Value, Period);
            }
        }

        public decimal? RemainValue
        {
            get
            {
                // Periods flagged IsCounterMaket get no remaining value at all.
                if (!HasHistForPeriod || Period.IsCounterMaket)
                    return null;
                // Calendar case: whole days from Module.CheckStatusDate to the next date, e.g.
                // next 10 March, check 1 March gives 9, negative once overdue, null if either date
                // is missing. Counter case: next value minus the counter's current reading, e.g.
                // 1450 - 1300 = 150.
                decimal? r = Period.IsCalendarPeriod ? Module.CheckStatusDate.HasValue && NextDateValue.HasValue ? (decimal?)(NextDateValue.Value - Module.CheckStatusDate.Value).Days : (decimal?)null :
                    NextCounterValue - Period.RefObject_Counter.Counter.Value;
                return r;
            }
        }


        public UI_JobHistCounterValueWithPeriodRecord( UI_JobPeriod period, PMS_JobHistoryRecord histRecord)
        {
            Period = period;
            // A calendar period takes the first calendar history record; a counter period takes
            // the first non-calendar record with the same counter type; no match leaves
            // HasHistForPeriod false.
            HistCounterValue=  period.IsCalendarPeriod ? histRecord.HistoryCounterRecords.Where(r => r.IsCalendarPeriod).FirstOrDefault() :
                histRecord.HistoryCounterRecords.Where(r => !r.IsCalendarPeriod && r.IdCounterType == period.IdCounterType).FirstOrDefault();
            if (HistCounterValue != null)
                HistCounterValue.PropertyChanged += HistCounterValue_PropertyChanged;
        }

        public UI_JobHistCounterValueWithPeriodRecord(PMS_JobHistoryCounterRecord histCounterRecord)
        {
            // Rebuilds the period from the record itself; RefObject_Counter is built only when
            // IdCounter has a value, so histCounterRecord.Counter is read only in that case.
            Period = new UI_JobPeriod { PeriodBySelf = histCounterRecord.Period, 
                RefObject_Counter=histCounterRecord.IdCounter.HasValue? new PMS_Object_Counter() {
                    IdCounter=histCounterRecord.IdCounter,
                    Counter = histCounterRecord.Counter,
                    CounterType = histCounterRecord.Counter.CounterType }:null};
            // Copies the years, months and days of the calendar period so that NextDateValue can
            // be calculated from the rebuilt period.
            if (histCounterRecord.IsCalendarPeriod)
                Period.CalendarPeriodBySelf.SetDateValues(histCounterRecord.CalendarPeriod.Value_inYears, histCounterRecord.CalendarPeriod.Value_inMonths, histCounterRecord.CalendarPeriod.Value_inDays);
            this.HistCounterValue = histCounterRecord;
            if (HistCounterValue != null)
                HistCounterValue.PropertyChanged += HistCounterValue_PropertyChanged;
        }

        public UI_JobHistCounterValueWithPeriodRecord(UI_JobPeriod period)
        {
            Period = period;
            // Counter ids are filled only for counter periods, so a calendar period never reads
            // RefObject_Counter here.
            HistCounterValue = new PMS_JobHistoryCounterRecord
            {
                IdCounter = Period.IsCalendarPeriod ? null : Period.RefObject_Counter.IdCounter,
                IdCounterType = Period.IsCalendarPeriod ? null : Period.IdCounterType,
                Period = Period.Period
            };
            if (Period.IsCalendarPeriod)
                HistCounterValue.CalendarPeriod.SetDateValues(Period.CalendarPeriod.Value_inYears, Period.CalendarPeriod.Value_inMonths, Period.CalendarPeriod.Value_inDays);
            HistCounterValue.PropertyChanged += HistCounterValue_PropertyChanged;
        }

        private void HistCounterValue_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any other property name returns early; both handled names also raise RemainValue,
            // which depends on either next value.
            if (e.PropertyName.CompareTo("DateValue") == 0)
                OnPropertyChanged(new PropertyChangedEventArgs("NextDateValue"));
            else if(e.PropertyName.CompareTo("CounterValue") == 0)
                OnPropertyChanged(new PropertyChangedEventArgs("NextCounterValue"));
            else
                return;
            OnPropertyChanged(new PropertyChangedEventArgs("RemainValue"));
        }
    }
}
