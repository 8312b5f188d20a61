namespace MVVMHelper.Controls.TimePicker
{
    /// <summary>
    /// The number rules of the time picker's hour and minute fields.
    /// </summary>
    internal static class TimePickerMathUtil
    {
        /// <summary>
        /// One step up or down that goes round the range, e.g. 23 + 1 gives 0 for hours; an empty
        /// field starts from the range's start.
        /// </summary>
        public static int? IncrementDecrementNumber(int? value, int minValue, int maxValue, bool increment)
        {
            int number = ValidateNumber(value ?? minValue, minValue, maxValue);
            if (increment)
                return number >= maxValue ? minValue : number + 1;
            return number <= minValue ? maxValue : number - 1;
        }

        /// <summary>
        /// The value held inside the range: below it gives minValue, above it maxValue.
        /// </summary>
        public static int ValidateNumber(int value, int minValue, int maxValue)
        {
            return value < minValue ? minValue : value > maxValue ? maxValue : value;
        }
    }
}
