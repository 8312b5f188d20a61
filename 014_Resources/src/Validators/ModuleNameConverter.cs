/*
 * Three one-way WPF converters turn program values into display text for bindings, and each throws
 * NotSupportedException on ConvertBack. The multi-value converter maps a module type to its name
 * from the resources. The project converter shows the enum member's own name. The month converter
 * takes a month name from the culture's date format. Input that does not fit gives an empty
 * string, not an error.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BaseLib;

namespace Resources.Validators
{
    /// <summary>
    /// The name of a module, from [TypeModule, TypeCraft]; empty for a module without a name.
    /// </summary>
    public class ModuleNameConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only values[0] is read, so any further bound value such as the craft type does not
            // change the result. A null or empty array, or a first value that is not a TypeModule,
            // gives empty text.
            if (values == null || values.Length == 0 || !(values[0] is CommonProgrammInfo.TypeModule))
                return string.Empty;
            switch ((CommonProgrammInfo.TypeModule)values[0])
            {
                case CommonProgrammInfo.TypeModule.Company: return Properties.ResourcesMainW.txtAboutCompanyModule;
                case CommonProgrammInfo.TypeModule.Ship: return Properties.ResourcesMainW.txtAboutShipModule;
                case CommonProgrammInfo.TypeModule.Terminal: return Properties.ResourcesMainW.txtAboutTerminalModule;
                case CommonProgrammInfo.TypeModule.AutoShip: return Properties.ResourcesMainW.txtAboutAutoShipModule;
                case CommonProgrammInfo.TypeModule.AutoCompany: return Properties.ResourcesMainW.txtAboutAutoCompanyModule;
                // Module types not listed above have no name and show as empty text.
                default: return string.Empty;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The name of a project, as it is written in the program's name.
    /// </summary>
    public class ProjectNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value, null included, gives empty text.
            return value is CommonProgrammInfo.ProjectName ? value.ToString() : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// A month's number (1 to 12) to its name in the current language, as it stands alone.
    /// </summary>
    public class MonthNumberToMonthNominativeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int month;
            // The value is parsed from its string form, so the int 3 and the string "3" both work.
            // "13", "0" or "abc" give empty text.
            if (value == null || !int.TryParse(value.ToString(), out month) || month < 1 || month > 12)
                return string.Empty;
            // MonthNames is zero-based, so month 1 reads index 0 and month 12 reads index 11. The
            // binding's culture is used, and the current UI culture only when that is null.
            return (culture ?? CultureInfo.CurrentUICulture).DateTimeFormat.MonthNames[month - 1];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
