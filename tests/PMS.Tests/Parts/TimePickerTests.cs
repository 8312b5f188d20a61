/*
 * Checks the time picker view model: stepping wraps the focused field, typed fields are held in
 * range, and an empty time is an error only when the time is required. The second constructor
 * argument says whether the time may be empty, and SelectedTime and the hour and minute fields are
 * kept in step both ways.
 */
using System;
using MVVMHelper.Controls.TimePicker;
using Xunit;

namespace PMS.Tests.Parts
{
    public class TimePickerTests
    {
        [Fact]
        public void StepsGoRoundTheFocusedFieldAndKeepTheTimeInStep()
        {
            var changes = 0;
            var picker = new TimePickerViewModel(new TimeSpan(23, 0, 0), false);
            picker.SelectedTimeChanged += () => changes++;

            // Nothing focused yet: the hours step, and 23 goes round to 0.
            picker.NextCommand.Execute();
            Assert.True(picker.IsFocusedHours);
            Assert.Equal(new TimeSpan(0, 0, 0), picker.SelectedTime);

            picker.IsFocusedMinutes = true;
            picker.PreviousCommand.Execute();
            // Minutes stepped back from 0 wrap to 59 without changing the hour.
            Assert.Equal(new TimeSpan(0, 59, 0), picker.SelectedTime);

            // A field typed out of range is held at its end; the other field stays.
            picker.SelectedHour = 30;
            // Hour 30 is held at 23 while the minutes stay 59.
            Assert.Equal(new TimeSpan(23, 59, 0), picker.SelectedTime);
            picker.SelectedTime = new TimeSpan(10, 30, 0);
            Assert.Equal(10, picker.SelectedHour);
            Assert.Equal(30, picker.SelectedMinute);
            // Four changes: the two steps, the typed hour and the time set directly.
            Assert.Equal(4, changes);
        }

        [Fact]
        public void AnEmptyTimeIsAnErrorOnlyWhereItMustBeGiven()
        {
            var required = new TimePickerViewModel(null, false);
            Assert.Null(required.SelectedTime);
            Assert.False(required.IsValid());
            required.SelectedMinute = null;
            // Setting a field of an empty required time gives 0:00, which is then valid.
            Assert.Equal(new TimeSpan(0, 0, 0), required.SelectedTime);
            Assert.True(required.IsValid());

            var optional = new TimePickerViewModel(new TimeSpan(5, 15, 0), true);
            optional.SelectedTime = null;
            // On an optional picker a null time empties both fields and is still valid.
            Assert.Null(optional.SelectedHour);
            Assert.Null(optional.SelectedMinute);
            Assert.True(optional.IsValid());
        }
    }
}
