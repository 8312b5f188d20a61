namespace ImportExport.PMS.Panels
{
	/// <summary>
	/// Interaction logic for VesselExportDatePanel.xaml
	/// </summary>
	public partial class VesselExportDatePanel
	{
		#region ctor
		/// <summary>
		/// Code-behind only; the layout and bindings live in the XAML part of this class.
		/// </summary>
		public VesselExportDatePanel()
		{
			InitializeComponent();
		}
		#endregion
	}
}
