/*
 * Report window that hands its XAML viewer to the base ReportForm and builds its report data from
 * the isShipStore flag and the period panel's selection.
 */
using ReportsHelper;
using Shared.Forms.Panels;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace PMSModule.Reports
{
	/// <summary>
	/// Логика взаимодействия для ReportStoreConsumptionForm.xaml
	/// </summary>
	public partial class ReportStoreConsumptionForm : ReportForm
	{
		protected override TReportViewer ReportViewer { get { return reportViewer; } }

		public ReportStoreConsumptionForm(bool isShipStore)
		{
			InitializeComponent();
			// Runs after InitializeComponent, which creates periodPanel.
			ReportData = new ReportStoreConsumption_Data(isShipStore, periodPanel.Period);
		}
	}
}
