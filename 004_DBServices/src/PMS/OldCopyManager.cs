/*
 * Helpers for keeping and comparing "old copy" values. SetValueToCopy turns null into a fixed
 * value: an empty string, or -1 for an int. The IsEqual overloads compare strings, booleans,
 * decimals, ints and date spans, and they count two nulls as equal.
 */
namespace DBServices.PMS
{

    public static class OldCopyManager
    {
        #region Clear, SetValue

        /// <summary>
        /// Null becomes string.Empty, so a stored copy is never null.
        /// </summary>
        internal static string SetValueToCopy(string oldValue)
        {
            return oldValue ?? string.Empty;
        }

        /// <summary>
        /// Null becomes -1, so a missing int is stored as -1.
        /// </summary>
        internal static int SetValueToCopy(int? oldValue)
        {
            return oldValue ?? -1;
        }

        internal static bool IsEqual(string value1, string value2)
        {
            // If both strings are non-null, the result is a culture-aware CompareTo of the trimmed
            // values, so " a" and "a " are equal. If only one is null, the result is false.
            return (value1 != null && value2 != null) ? (value1.Trim().CompareTo(value2.Trim()) == 0) : (value1 == null && value2 == null);
        }

        internal static bool IsEqual(bool value1, bool value2)
        {
            return (value1.CompareTo(value2) == 0);
        }

        internal static bool IsEqual(decimal value1, decimal value2)
        {
            return (value1.CompareTo(value2) == 0);
        }

        internal static bool IsEqual(decimal? value1, decimal? value2)
        {
            // With value1 non-null, the call boxes value2 into CompareTo(object). A null value2
            // boxes to null, which makes CompareTo return a positive number, so the result is
            // false.
            return value1 == null ? value2 == null : value1.Value.CompareTo(value2) == 0;
        }

        internal static bool IsEqual(int value1, int value2)
        {
            return (value1.CompareTo(value2) == 0);
        }

        internal static bool IsEqual(int? value1, int? value2)
        {
            return value1 == null ? value2 == null : value1.Value.CompareTo(value2) == 0;
        }

        internal static bool IsEqual(int? value_year, int? value_month, int? value_day, IDateSpan value)
        {
            // All three parts must match value's years, months and days. A null value throws
            // NullReferenceException.
            return (value.Value_inYears == value_year && value.Value_inMonths == value_month && value.Value_inDays == value_day);
        }

        #endregion
    }
}
