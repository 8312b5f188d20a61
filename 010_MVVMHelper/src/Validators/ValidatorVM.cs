using System.IO;
using Texts = Resources.Properties.Resources;

namespace MVVMHelper.Validators
{
    /// <summary>
    /// Checks of one entered value for IDataErrorInfo: each returns the error text, or null when
    /// the value is right.
    /// </summary>
    public static class ValidatorVM
    {
        /// <summary>
        /// A text must be given (spaces alone are none) and have min to max characters.
        /// </summary>
        public static string String_CheckOnEmpty(string value, int min = 1, int max = 1500)
        {
            if (string.IsNullOrWhiteSpace(value))
                return Texts.txtEnterData;
            if (value.Length < min || value.Length > max)
                return string.Format(Texts.txtEnterStringLength, min, max);
            return null;
        }

        /// <summary>
        /// Something must be chosen: no id or an id of 0 or less means nothing is.
        /// </summary>
        public static string SelectedId_CheckOnEmpty(int? id)
        {
            return id.HasValue && id.Value > 0 ? null : Texts.txtNotSelected;
        }

        /// <summary>
        /// The number must lie from min to max, both included.
        /// </summary>
        public static string Int_CheckOnInRange(int value, int min, int max)
        {
            return value < min || value > max ? string.Format(Texts.txtEnterIntInRange, min, max) : null;
        }

        /// <summary>
        /// The number must not be above max, and must be above min, or equal to it when
        /// canBeEqualToMin.
        /// </summary>
        public static string Decimal_CheckOnInRange(decimal value, decimal min, decimal max, bool canBeEqualToMin)
        {
            if (value < min || (value == min && !canBeEqualToMin))
                return min == 0 && !canBeEqualToMin ? Texts.txtEnterFloatDataPositive : string.Format(Texts.txtEnterNotLessValue, min);
            if (value > max)
                return string.Format(Texts.txtEnterNotMoreValue, max);
            return null;
        }

        /// <summary>
        /// A value must be given.
        /// </summary>
        public static string CheckOnNull(object value)
        {
            return value == null ? Texts.txtEnterData : null;
        }

        /// <summary>
        /// The folder must exist; an empty path is an error only when checkOnEmpty.
        /// </summary>
        public static string CheckOnIsDirectoryExist(string path, bool checkOnEmpty)
        {
            if (string.IsNullOrWhiteSpace(path))
                return checkOnEmpty ? Texts.txtEnterData : null;
            return Directory.Exists(path) ? null : Texts.txtDirectoryNotExist;
        }
    }
}
