/*
 * Picks one of two language variants of a value: the second element when the UI culture matches
 * en-US, otherwise the first, so callers pass arrays ordered as Russian then English.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace DMSModule.UI.Convertors
{
  public class TranslateValueMultiConverter : IMultiValueConverter
  {
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      CultureInfo ci_en = new CultureInfo("en-US");
      // The test compares the CompareInfo of the thread's current UI culture with that of en-US;
      // targetType, parameter and culture are ignored.
      if (System.Threading.Thread.CurrentThread.CurrentUICulture.CompareInfo == ci_en.CompareInfo)
        return values.Count() > 1 ? values[1] : null;
      else
        return values.Count() > 0 ? values[0] : null;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      // Conversion is one-way.
      throw new NotSupportedException();
    }
  }
}
