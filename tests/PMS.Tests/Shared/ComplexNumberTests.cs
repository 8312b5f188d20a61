/*
 * Checks parsing and display of counter hours as hours and minutes or as hours, minutes and
 * seconds, how entered text changes a complex number's base value, and the range check on a
 * complex number. Base values are decimal hours.
 */
using DBServices;
using Shared.SpecialUnit;
using Xunit;
using Texts = Resources.Properties.Resources;

namespace PMS.Tests.Shared
{
    public class ComplexNumberTests
    {
        [Fact]
        public void CounterHoursAreTypedAndShownAsHoursAndMinutes()
        {
            decimal? value;
            Assert.True(ComplexNumber.TryParse("12:30", SpecialUnitValue.HourMinute, out value));
            // 30 minutes is 0.5 hour, so 12:30 is 12.5.
            Assert.Equal(12.5m, value);
            Assert.True(ComplexNumber.TryParse("1:00:36", SpecialUnitValue.HourMinuteSecond, out value));
            // 36 seconds is 0.01 hour, so 1:00:36 is 1.01.
            Assert.Equal(1.01m, value);
            Assert.Equal("12:30", ComplexNumber.ToText(12.5m, SpecialUnitValue.HourMinute));
            Assert.Equal("1:00:36", ComplexNumber.ToText(1.01m, SpecialUnitValue.HourMinuteSecond));
            // Empty text parses as success with a null value.
            Assert.True(ComplexNumber.TryParse("", SpecialUnitValue.HourMinute, out value));
            Assert.Null(value);
            // Minutes stop at 59, and hours and minutes take no seconds.
            Assert.False(ComplexNumber.TryParse("1:75", SpecialUnitValue.HourMinute, out value));
            Assert.False(ComplexNumber.TryParse("1:00:30", SpecialUnitValue.HourMinute, out value));
            // With no special unit, text that is not a number fails.
            Assert.False(ComplexNumber.TryParse("abc", null, out value));
        }

        [Fact]
        public void AnEnteredValueChangesTheBaseValueOnlyWhenValid()
        {
            decimal? handed = null;
            // Base 2 hours shows as 2:00, and the callback is handed each new valid base value.
            var number = new ComplexNumber(SpecialUnitValue.HourMinute, 2m, "h", v => handed = v);
            Assert.Equal("2:00", number.Text);
            number.Text = "3:15";
            Assert.Equal(3.25m, number.BaseValue);
            Assert.Equal(3.25m, handed);
            // Invalid text stays for display with an error on the Text field, but the base value
            // keeps the last valid 3.25.
            number.Text = "3:99";
            Assert.False(number.IsValidEnter());
            Assert.Equal(3.25m, number.BaseValue);
            Assert.NotNull(number["Text"]);
        }

        [Fact]
        public void ARangeCheckRefusesMissingWrongAndOutOfRangeValues()
        {
            var number = new ComplexNumber(null, null, "km", null);
            // No text and unparsable text both give the enter-data message.
            Assert.Equal(Texts.txtEnterData, ValidatorVM.ComplexNumber_CheckOnInRange(number, 100m, decimal.MaxValue, false));
            number.Text = "x";
            Assert.Equal(Texts.txtEnterData, ValidatorVM.ComplexNumber_CheckOnInRange(number, 100m, decimal.MaxValue, false));
            number.Text = "100";
            // The last argument decides whether the lower bound 100 itself is in range: excluded
            // it gives an error, included it gives none.
            Assert.NotNull(ValidatorVM.ComplexNumber_CheckOnInRange(number, 100m, decimal.MaxValue, false));
            Assert.Null(ValidatorVM.ComplexNumber_CheckOnInRange(number, 100m, decimal.MaxValue, true));
            number.Text = "150";
            Assert.Null(ValidatorVM.ComplexNumber_CheckOnInRange(number, 100m, decimal.MaxValue, false));
        }
    }
}
