/*
 * Code-behind for the voyage CO2 emission report window. It loads its XAML and gives the base
 * ReportForm the reportViewer control declared there.
 */
using DBServices;
using ReportsHelper;
using System.Windows.Controls;
using Shared;
using BaseLib;
using BaseLib.AdditionalTypes;
using DBServices.MRV;
using System.Windows.Markup;
using ViewModelBaseSolutions;



namespace MRVModule.Reports
{
    public partial class ReportVoyageEmissionCO2Form : ReportForm
    {
        protected override TReportViewer ReportViewer
        {
            get { return reportViewer; }
        }
        public ReportVoyageEmissionCO2Form()
        {
            InitializeComponent();
        }
    }
}
