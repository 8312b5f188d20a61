/*
 * Window that hosts a report: derived windows supply the viewer through ReportViewer, and the
 * report data is held in a dependency property. When the window loads, it asks
 * ReportManager.GenerateReport to build the report into that viewer and closes itself if the call
 * returns false.
 */
using System;
using System.Windows;

namespace ReportsHelper
{
    public class ReportForm : Window
    {
        public static DependencyProperty ReportDataProperty =
                    DependencyProperty.Register("ReportData", typeof(Object), typeof(ReportForm));

        public Object ReportData
        {
            get { return GetValue(ReportDataProperty); }
            set { SetValue(ReportDataProperty, value); }
        }

        protected virtual TReportViewer ReportViewer{ get; set; }

        public ReportForm()
        {          
            this.Loaded += report_Loaded;
            // The report's templates bind to its data.
            SetBinding(DataContextProperty, new System.Windows.Data.Binding("ReportData") { Source = this });
        }

        protected virtual void report_Loaded(object sender, RoutedEventArgs e)
        {
            if (!ReportManager.GenerateReport(ReportViewer))
                Close();
        }
    }
}
