/*
 * Edits a nullable time of day as separate hour and minute fields and keeps them in step with
 * SelectedTime. Setting either field builds a new SelectedTime, and setting SelectedTime writes
 * both fields back. The isUpdatingTime flag stops that write-back from starting another rebuild.
 * The Previous and Next commands step whichever field last had focus. When CanBeNull is false,
 * IDataErrorInfo reports an empty hour or minute.
 */
using MVVMHelper.Validators;
using System;
using System.ComponentModel;
using System.Reflection;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace MVVMHelper.Controls.TimePicker
{
    public enum LastFocusedElement
    {
        NoSelected,
        Hours,
        Minutes
    }

    public class TimePickerViewModel : NotificationObject, IDataErrorInfo
    {
        /// <summary>
        /// Set only while SetHoursAndMinutes copies a time into the fields; it is a plain bool and
        /// does not count nesting.
        /// </summary>
        private bool isUpdatingTime = false;
        private LastFocusedElement lastFocusedElement;
        private TimeSpan? _SelectedTime;
        private int? _SelectedMinute;
        private int? _SelectedHour;
        private bool _IsFocusedHours;
        private bool _IsFocusedMinutes;

        private bool _CanBeNull;

        /// <summary>
        /// Range of each field, 0–23 and 0–59, used both for entry and for stepping.
        /// </summary>
        private static int HourMaxLimit = 23;
        private static int MinuteMaxLimit = 59;

        private static int HourMinLimit = 0;
        private static int MinuteMinLimit = 0;

        public DelegateCommand PreviousCommand { get; private set; }
        public DelegateCommand NextCommand { get; private set; }

        public TimeSpan? SelectedTime
        {
            get { return _SelectedTime; }
            set
            {
                // There is no equality check, so assigning the same value still re-syncs the
                // fields and raises SelectedTimeChanged.
                _SelectedTime = value;

                SetHoursAndMinutes(value);
                RaisePropertyChanged(() => SelectedTime);

                SelectedTimeChanged?.Invoke();
            }
        }
        public event Action SelectedTimeChanged;

        public int? SelectedMinute
        {
            get { return _SelectedMinute; }
            set
            {
                // The value goes through СonvertValue before it is stored; the result is then
                // merged with the current hour.
                _SelectedMinute = СonvertValue(value, MinuteMinLimit, MinuteMaxLimit);

                SetNewTime(SelectedHour, _SelectedMinute);
                RaisePropertyChanged(() => SelectedMinute);
            }
        }

        public int? SelectedHour
        {
            get { return _SelectedHour; }
            set
            {
                _SelectedHour = СonvertValue(value, HourMinLimit, HourMaxLimit);

                SetNewTime(_SelectedHour, SelectedMinute);
                RaisePropertyChanged(() => SelectedHour);
            }
        }

        public bool IsFocusedHours
        {
            get { return _IsFocusedHours; }
            set
            {
                _IsFocusedHours = value;

                if (value)
                    lastFocusedElement = LastFocusedElement.Hours;

                RaisePropertyChanged(() => IsFocusedHours);
            }
        }

        public bool IsFocusedMinutes
        {
            get { return _IsFocusedMinutes; }
            set
            {
                _IsFocusedMinutes = value;

                if (value)
                    lastFocusedElement = LastFocusedElement.Minutes;

                RaisePropertyChanged(() => IsFocusedMinutes);
            }
        }

        public bool CanBeNull
        {
            get { return _CanBeNull; }
            set
            {
                _CanBeNull = value;
                RaisePropertyChanged(() => CanBeNull);
            }
        }

        /// <summary>
        /// SelectedTime is assigned while CanBeNull is still false, so СonvertValue treats the
        /// initial fields as required.
        /// </summary>
        public TimePickerViewModel(TimeSpan? selectedTime, bool canBeNull)
        {
            PreviousCommand = new DelegateCommand(OnPrevious);
            NextCommand = new DelegateCommand(OnNext);

            lastFocusedElement = LastFocusedElement.NoSelected;

            SelectedTime = selectedTime;
            CanBeNull = canBeNull;
        }

        #region MainFunction
        private void SetNewTime(int? hours, int? minutes)
        {
            if (!isUpdatingTime)
            {
                // A single missing field counts as zero. With hour 5 and minute null this gives
                // 05:00; SetHoursAndMinutes then writes 0 into SelectedMinute, so the empty field
                // is filled in.
                var newTime = !hours.HasValue && !minutes.HasValue
                    ? (TimeSpan?)null
                    : new TimeSpan(hours.HasValue ? hours.Value : 0, minutes.HasValue ? minutes.Value : 0, 0);

                // Skipped when the time is unchanged, so editing a field to its current value
                // raises no SelectedTimeChanged.
                if (SelectedTime != newTime)
                    SelectedTime = newTime;
            }
        }

        private void SetHoursAndMinutes(TimeSpan? newValue)
        {
            if (!isUpdatingTime)
            {
                // While the flag is set, the hour and minute setters below still store and raise
                // their values, but their SetNewTime calls return at once.
                BeginUpdateSelectedTime();

                if (newValue != null)
                {
                    if (SelectedHour != newValue.Value.Hours)
                        SelectedHour = newValue.Value.Hours;

                    if (SelectedMinute != newValue.Value.Minutes)
                        SelectedMinute = newValue.Value.Minutes;
                }
                else
                {
                    if (SelectedHour != null)
                        SelectedHour = null;

                    if (SelectedMinute != null)
                        SelectedMinute = null;
                }

                EndUpdateSelectedTime();
            }
        }

        private void BeginUpdateSelectedTime()
        {
            isUpdatingTime = true;
        }

        private void EndUpdateSelectedTime()
        {
            isUpdatingTime = false;
        }

        private void IncrementDecrementTime(bool increment)
        {
            // lastFocusedElement is only set when focus arrives and never cleared, so the field
            // focused most recently is stepped even after focus has left it.
            if (lastFocusedElement == LastFocusedElement.Hours)
            {
                SelectedHour = TimePickerMathUtil.IncrementDecrementNumber(
                    SelectedHour,
                    HourMinLimit,
                    HourMaxLimit,
                    increment);
            }
            else if (lastFocusedElement == LastFocusedElement.Minutes)
            {
                SelectedMinute = TimePickerMathUtil.IncrementDecrementNumber(
                    SelectedMinute,
                    MinuteMinLimit,
                    MinuteMaxLimit,
                    increment);
            }
            else
            {
                // With no field focused yet, hours are focused first, so later steps also apply to
                // hours.
                IsFocusedHours = true;
                SelectedHour = TimePickerMathUtil.IncrementDecrementNumber(
                    SelectedHour,
                    HourMinLimit,
                    HourMaxLimit,
                    increment);
            }
        }
        #endregion

        #region Event
        private void OnPrevious()
        {
            IncrementDecrementTime(false);
        }

        private void OnNext()
        {
            IncrementDecrementTime(true);
        }

        private int? СonvertValue(int? value, int minValue, int maxValue)
        {
            // With CanBeNull false, null is treated as 0. With CanBeNull true, only null passes
            // through unchanged.
            if (CanBeNull == false || value.HasValue)
            {
                int valueT = value.HasValue ? value.Value : 0;
                return TimePickerMathUtil.ValidateNumber(valueT, minValue, maxValue);
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region Implementation of IDataErrorInfo
        public bool IsValid()
        {
            // Checks every public property through the indexer; only SelectedHour and
            // SelectedMinute can produce an error.
            foreach (PropertyInfo property in GetType().GetProperties())
                if (this[property.Name] != null)
                    return false;

            return true;
        }

        public string Error => null;

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "SelectedHour":
                        {
                            if (CanBeNull)
                                return null;

                            return ValidatorVM.CheckOnNull(SelectedHour);
                        }

                    case "SelectedMinute":
                        {
                            if (CanBeNull)
                                return null;

                            return ValidatorVM.CheckOnNull(SelectedMinute);
                        }

                }

                return null;
            }
        }
        #endregion
    }
}
