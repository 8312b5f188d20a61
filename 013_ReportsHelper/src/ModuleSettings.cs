/*
 * Fixed page geometry for reports, in millimetres, which TReportViewer converts to pixels: A4
 * portrait 210 × 297 and landscape 297 × 210, a 10 mm margin on every side, and 15.4 mm default
 * header and footer heights. Each getter builds a new value on every call.
 */
using System;
using System.Windows;

namespace ReportsHelper
{
    public class ModuleSettings
    {
        public static Size ReportVerticalPageSize
        {
            get
            {
                return new Size(210, 297);
            }
        }

        public static Size ReportHorizontalPageSize
        {
            get
            {
                return new Size(297, 210);
            }
        }

        public static Thickness ReportMarginSize
        {
            get
            {                
                return new Thickness(10);
            }
        }

        public static Double ReportHeaderHeight
        {
            get
            {
                return 15.4;
            }
        }

        public static Double ReportFooterHeight
        {
            get
            {
                return 15.4;
            }
        }
    }
}
