/*
 * Converts millimetre measures to WPF device-independent pixels, with the Size and Thickness
 * overloads applying the same factor to each component.
 */
using System.Windows;

namespace ReportsHelper.Services
{
    /// <summary>
    /// Millimetres to device-independent pixels (1/96 inch; an inch is 25.4 mm).
    /// </summary>
    public static class PxConvertor
    {
        public static double ConvertMillimetersInToPx(double millimeters)
        {
            // Example: 210 mm gives 20160 / 25.4 ≈ 793.7 px.
            return millimeters * 96 / 25.4;
        }

        public static Size ConvertMillimetersInToPx(Size millimeters)
        {
            // A negative component makes the Size constructor throw.
            return new Size(ConvertMillimetersInToPx(millimeters.Width), ConvertMillimetersInToPx(millimeters.Height));
        }

        public static Thickness ConvertMillimetersInToPx(Thickness millimeters)
        {
            return new Thickness(ConvertMillimetersInToPx(millimeters.Left), ConvertMillimetersInToPx(millimeters.Top),
                                 ConvertMillimetersInToPx(millimeters.Right), ConvertMillimetersInToPx(millimeters.Bottom));
        }
    }
}
