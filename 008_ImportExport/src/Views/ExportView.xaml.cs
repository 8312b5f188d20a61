using System.Windows;

namespace ImportExport.Views
{
	/// <summary>
	/// Interaction logic for ExportView.xaml
	/// </summary>
	public partial class ExportView
	{
		public ExportView()
		{
			// Only loads the markup, and no behaviour lives in this code-behind.
			InitializeComponent();
		}
	}
}
