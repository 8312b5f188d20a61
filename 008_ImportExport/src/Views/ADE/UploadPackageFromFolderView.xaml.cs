using System.Windows;

namespace ImportExport.Views.ADE
{
	/// <summary>
	/// Interaction logic for UploadPackageFromFolderView.xaml
	/// </summary>
	public partial class UploadPackageFromFolderView
	{
		public UploadPackageFromFolderView()
		{
			// Only loads the markup, and no behaviour lives in this code-behind.
			this.InitializeComponent();
		}
	}
}
