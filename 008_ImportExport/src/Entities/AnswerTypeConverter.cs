/*
 * Turns a stored answer value into its localized display text for one-way WPF bindings, with an
 * empty string for anything unrecognized.
 */
using System;
using System.Windows.Data;
using DBServices;

namespace ImportExport.Entities
{
	[ValueConversion(typeof(int), typeof(string))]
	public class AnswerTypeConverter : IValueConverter
	{
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			AnswerChoice answerType;

			// Null, or text that is neither an AnswerChoice name nor a number, gives an empty
			// string; any integer text parses, and one with no matching member falls to default
			// below.
			if (value == null || !Enum.TryParse(value.ToString(), out answerType))
				return "";
			
			switch (answerType)
			{
				case AnswerChoice.Yes:
					return Resources.Properties.Resources.txtAnswer_Yes;
				case AnswerChoice.No:
					return Resources.Properties.Resources.txtAnswer_No;
				case AnswerChoice.NS:
					return Resources.Properties.Resources.txtAnswer_NS;
				case AnswerChoice.NA:
					return Resources.Properties.Resources.txtAnswer_NA;
				default:
					return "";
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// Converting display text back to a value is unsupported, so bindings using this
			// converter must be one-way.
			throw new NotSupportedException();
		}
	}
}
