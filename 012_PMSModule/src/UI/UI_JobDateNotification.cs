/*
 * Adapts a PMS_JobDateNotification to UI_DateSpan. Each of the three values is read from and
 * written to the wrapped record, and each write raises PropertyChanged for that value.
 */
using PMSModule.UI.UIEntities;
using DBServices.PMS;

namespace PMSModule.UI
{
    #region class UI_JobDateNotification

    public class UI_JobDateNotification : UI_DateSpan
    {
        PMS_JobDateNotification _jobDateNotification { get; set; }

        public override int? Value_inDays
        {
            // Getters return null when no record is wrapped, but setters write to the record
            // directly, so setting a value needs a non-null record.
            get { return _jobDateNotification == null ? null : _jobDateNotification.Value_inDays; }
            set
            {
                _jobDateNotification.Value_inDays = value;
                RaisePropertyChanged(() => Value_inDays);
            }
        }
        public override int? Value_inMonths
        {
            get { return _jobDateNotification == null ? null : _jobDateNotification.Value_inMonths; }
            set
            {
                _jobDateNotification.Value_inMonths = value;
                RaisePropertyChanged(() => Value_inMonths);
            }
        }
        public override int? Value_inYears
        {
            get { return _jobDateNotification == null ? null : _jobDateNotification.Value_inYears; }
            set
            {
                _jobDateNotification.Value_inYears = value;
                RaisePropertyChanged(() => Value_inYears);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a wrapper.
        /// </summary>
        internal UI_JobDateNotification(PMS_JobDateNotification jobDateNotification)
        {
            _jobDateNotification = jobDateNotification;
        }
    }
    #endregion UI_JobDateNotification
}
