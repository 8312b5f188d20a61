/*
 * A user control with only generated initialization; its content and behavior come from its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using DBServices.PMS;
using BaseLib.AdditionalTypes;
using PMSModule.UIEntities;

namespace PMSModule.Forms.Store.Inventory
{
	/// <summary>
	/// Логика взаимодействия для UsedSparesPanel.xaml
	/// </summary>
	public partial class UsedSparesPanel : UserControl
	{
		public UsedSparesPanel()
		{
			InitializeComponent();
		}
	}
}
