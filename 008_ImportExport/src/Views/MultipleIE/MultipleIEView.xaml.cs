using System.Windows;

namespace ImportExport.Views.MultipleIE
{
	/// <summary>
	/// Interaction logic for MultipleIEView.xaml
	/// </summary>
	public partial class MultipleIEView
	{
		public MultipleIEView()
		{
			// Only loads the markup, and no behaviour lives in this code-behind.
			InitializeComponent();
		}
	}
}
