/*
 * Base for the ADE info panels: each one says whether it shows anything, can be cleared, and
 * reports visibility changes to GlobalIEManager.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace ImportExport.ViewModels.ADE
{
	public abstract class Base_ADEInfoViewModel : NotificationObject
	{
		public Base_ADEInfoViewModel(){}

		#region Properties
		public abstract bool HasVissibleElements { get;	}
		#endregion

		public abstract void Clear();

		protected void OnHasVisibleElementsChanged()
		{
			Managers.GlobalIEManager.VisibleElementsChanged();
		}
	}
}
