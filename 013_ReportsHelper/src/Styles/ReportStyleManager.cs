/*
 * Builds FormattedText for page header and footer strings in the system message font, at its size,
 * black and left to right.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace ReportsHelper.Styles
{
    public static class ReportStyleManager
    {
        /// <summary>
        /// Text of page headers and footers, in the system's message font.
        /// </summary>
        public static FormattedText GetFormattedTextForFooterHeader(string text)
        {
            // A null text becomes empty, since the FormattedText constructor throws on null.
            return new FormattedText(text ?? string.Empty, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                                     new Typeface(SystemFonts.MessageFontFamily, SystemFonts.MessageFontStyle, SystemFonts.MessageFontWeight, FontStretches.Normal),
                                     SystemFonts.MessageFontSize, Brushes.Black);
        }
    }
}
