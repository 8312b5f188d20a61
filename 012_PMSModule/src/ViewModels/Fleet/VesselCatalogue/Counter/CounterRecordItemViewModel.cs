/*
 * Holds one counter plus two values fetched once from PMS_CounterLogRecord at construction: the
 * counter's value over a date range, and its last record up to the range's end. Because the
 * setters are private, these values stay fixed afterwards. The parameterless constructor leaves
 * all three null.
 */
using DBServices.PMS;
using Microsoft.Practices.Prism.ViewModel;
using System;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Counter
{
    internal class CounterRecordItemViewModel : NotificationObject
    {
        #region необходимые свойства
        private PMS_Counter _Counter;
        private decimal? _ValuePeriod;
        private decimal? _ValueLast;
        
        public PMS_Counter Counter
        {
            get { return _Counter; }
            private set
            {
                _Counter = value;
                RaisePropertyChanged(() => this.Counter);
            }
        }

        public decimal? ValuePeriod
        {
            get { return _ValuePeriod; }
            private set
            {
                _ValuePeriod = value;
                RaisePropertyChanged(() => this.ValuePeriod);
            }
        }

        public decimal? ValueLast
        {
            get { return _ValueLast; }
            private set
            {
                _ValueLast = value;
                RaisePropertyChanged(() => this.ValueLast);
            }
        }
        #endregion
        
        public CounterRecordItemViewModel ()
        {
        }

        public CounterRecordItemViewModel (PMS_Counter counter, DateTime? DateFrom, DateTime? DateTo)
        {
            this.Counter = counter;
            // Both dates are read with .Value, so a null DateFrom or DateTo throws
            // InvalidOperationException.
            this.ValuePeriod = PMS_CounterLogRecord.GetCountersValueForPeriod(counter, DateFrom.Value, DateTo.Value);
            // Only DateTo bounds the last record; DateFrom plays no part here.
            this.ValueLast = PMS_CounterLogRecord.GetCountersLastRecordForData(counter, DateTo.Value);
        }
    }
}
