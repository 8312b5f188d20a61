using System;
using UIMessager.Services.Message;

namespace ReportsHelper
{
    public static class ReportManager
    {
        /// <summary>
        /// Builds the report's content in its viewer; on failure the error is shown and false
        /// returned, so the report window closes.
        /// </summary>
        public static bool GenerateReport(TReportViewer reportViewer)
        {
            try
            {
                reportViewer.GenerateContent();
                return true;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Load, ex);
                return false;
            }
        }
    }
}
