/*
 * Adapts a PMS_JobDatePeriod to UI_DateSpan in the same way. GetPMS_JobDatePeriod hands back the
 * same record instance that the setters modify, so edits made through this wrapper are visible on
 * that record.
 */
using DBServices.PMS;

namespace PMSModule.UI
{
    #region class UI_JobDatePeriod : UI_DateSpan

    public class UI_JobDatePeriod : UI_DateSpan
    {
        PMS_JobDatePeriod _jobDatePeriod { get; set; }

        public override int? Value_inDays
        {
            // A null record reads as null values. Assigning a value requires a record, since the
            // setters dereference it.
            get { return _jobDatePeriod == null ? null : _jobDatePeriod.Value_inDays; }
            set
            {
                _jobDatePeriod.Value_inDays = value;
                RaisePropertyChanged(() => Value_inDays);
            }
        }
        public override int? Value_inMonths
        {
            get { return _jobDatePeriod == null ? null : _jobDatePeriod.Value_inMonths; }
            set
            {
                _jobDatePeriod.Value_inMonths = value;
                RaisePropertyChanged(() => Value_inMonths);
            }
        }
        public override int? Value_inYears
        {
            get { return _jobDatePeriod == null ? null : _jobDatePeriod.Value_inYears; }
            set
            {
                _jobDatePeriod.Value_inYears = value;
                RaisePropertyChanged(() => Value_inYears);
            }
        }

        internal UI_JobDatePeriod(PMS_JobDatePeriod jobDatePeriod)
        {
            _jobDatePeriod = jobDatePeriod;
        }

        public PMS_JobDatePeriod GetPMS_JobDatePeriod()
        {
            return _jobDatePeriod;
        }
    }

    #endregion class UI_JobDatePeriod
}
