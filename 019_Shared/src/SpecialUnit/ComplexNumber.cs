using System;
using System.ComponentModel;
using System.Globalization;
using DBServices;
using Microsoft.Practices.Prism.ViewModel;

namespace Shared.SpecialUnit
{
    /// <summary>
    /// A value as the user types it: a plain number, or hours and minutes ("h:mm", also
    /// "h:mm:ss") for a counter in a special unit, whose base value is in hours. Each valid entry
    /// changes BaseValue and is handed to the owner.
    /// </summary>
    public class ComplexNumber : NotificationObject, IDataErrorInfo
    {
        private readonly Action<decimal?> _valueChanged;
        private string _Text;

        public ComplexNumber(SpecialUnitValue? specialUnit, decimal? baseValue, string unitName, Action<decimal?> valueChanged)
        {
            SpecialUnitType = specialUnit;
            UnitName = unitName;
            BaseValue = baseValue;
            _Text = ToText(baseValue, specialUnit);
            _valueChanged = valueChanged;
        }

        public SpecialUnitValue? SpecialUnitType { get; private set; }

        /// <summary>
        /// The unit shown beside a plain number.
        /// </summary>
        public string UnitName { get; private set; }

        public decimal? BaseValue { get; private set; }

        public string Text
        {
            get { return _Text; }
            set
            {
                _Text = value;
                decimal? baseValue;
                if (TryParse(value, SpecialUnitType, out baseValue))
                {
                    BaseValue = baseValue;
                    if (_valueChanged != null)
                        _valueChanged(baseValue);
                }
                RaisePropertyChanged(() => Text);
            }
        }

        public bool IsNull()
        {
            return BaseValue == null;
        }

        /// <summary>
        /// Whether the text typed last is a value of the unit (an empty text is one: no value).
        /// </summary>
        public bool IsValidEnter()
        {
            decimal? value;
            return TryParse(_Text, SpecialUnitType, out value);
        }

        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return columnName == "Text" && !IsValidEnter() ? global::Resources.Properties.Resources.txtEnterData : null; }
        }

        /// <summary>
        /// Hours as "h:mm" or "h:mm:ss"; other values as the plain number.
        /// </summary>
        public static string ToText(decimal? value, SpecialUnitValue? specialUnit)
        {
            if (!value.HasValue)
                return string.Empty;
            if (specialUnit != SpecialUnitValue.HourMinute && specialUnit != SpecialUnitValue.HourMinuteSecond)
                return value.Value.ToString(CultureInfo.CurrentCulture);

            bool withSeconds = specialUnit == SpecialUnitValue.HourMinuteSecond;
            decimal total = Math.Round(Math.Abs(value.Value) * (withSeconds ? 3600 : 60));
            decimal hours = Math.Floor(total / (withSeconds ? 3600 : 60));
            decimal rest = total - hours * (withSeconds ? 3600 : 60);
            string sign = value.Value < 0 ? "-" : string.Empty;
            return withSeconds
                ? string.Format("{0}{1}:{2:00}:{3:00}", sign, hours, Math.Floor(rest / 60), rest % 60)
                : string.Format("{0}{1}:{2:00}", sign, hours, rest);
        }

        /// <summary>
        /// An empty text gives no value. Hours and minutes take "h", "h:mm" (and "h:mm:ss") with
        /// minutes and seconds below 60.
        /// </summary>
        public static bool TryParse(string text, SpecialUnitValue? specialUnit, out decimal? value)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(text))
                return true;
            text = text.Trim();
            decimal number;
            if (specialUnit != SpecialUnitValue.HourMinute && specialUnit != SpecialUnitValue.HourMinuteSecond)
            {
                if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
                    return false;
                value = number;
                return true;
            }

            string[] parts = text.Split(':');
            int maxParts = specialUnit == SpecialUnitValue.HourMinuteSecond ? 3 : 2;
            if (parts.Length > maxParts)
                return false;
            long hours;
            if (!long.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out hours))
                return false;
            decimal result = Math.Abs(hours);
            for (int i = 1; i < parts.Length; i++)
            {
                int part;
                if (!int.TryParse(parts[i], NumberStyles.None, CultureInfo.InvariantCulture, out part) || part >= 60)
                    return false;
                result += part / (i == 1 ? 60m : 3600m);
            }
            value = parts[0].StartsWith("-") ? -result : result;
            return true;
        }
    }
}
