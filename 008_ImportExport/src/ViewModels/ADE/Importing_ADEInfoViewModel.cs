/*
 * Backs the panel that offers importing packages already on hand. HasPackages alone decides
 * visibility, and its setter notifies both the binding and GlobalIEManager.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using System.Linq.Expressions;

namespace ImportExport.ViewModels.ADE
{
	public class Importing_ADEInfoViewModel : Base_ADEInfoViewModel
	{
		private Action OnImportExecuted;
		private bool _HasPackages;

		public DelegateCommand ImportPackagesCommand { get; private set; }

		#region Properties

		public override bool HasVissibleElements { get { return HasPackages;} }
		
		public bool HasPackages
		{
			get { return _HasPackages; }
			set
			{
				_HasPackages = value;

				RaisePropertyChanged(() => HasPackages);
				RaisePropertyChanged(() => HasVissibleElements);

				OnHasVisibleElementsChanged();
			}
		}

		#endregion

		public Importing_ADEInfoViewModel(Action onImportExecuted)
		{
			OnImportExecuted = onImportExecuted;

			ImportPackagesCommand = new DelegateCommand(OnImportPackages_Executed);
		}

		private void OnImportPackages_Executed()
		{
			// Opens the multiple export/import view with false and the import callback given to
			// the constructor.
			ViewCreator.MultipleExportImportView_Show(OnImportExecuted, false);
		}

		public override void Clear()
		{
			HasPackages = false;
		}
	}
}
