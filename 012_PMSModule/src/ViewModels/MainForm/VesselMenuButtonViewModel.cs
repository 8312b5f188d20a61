/*
 * View model behind the vessel menu buttons. Each command opens a modal form or view, then asks
 * the shared statistic view models taken from Module to recalculate, so the counters reflect edits
 * made in the dialog. Button visibility comes from the running module type. Two callbacks given by
 * the owner handle the vessel popup and the import step. A current-ship change hook raises
 * IsVesselSelected so bindings that depend on it refresh.
 */
using System;
using System.Windows.Forms;

using BaseLib;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Resources.Properties;
using Shared;
using UIMessager.Services.Message;
using Module = PMSModule.Module;
using PMSModule.Forms.Fleet.VesselCatalogue;
using PMSModule.Forms.Fleet.VesselCatalogue.Counter;
using PMSModule.Forms.Fleet.VesselCatalogue.Job.Planning;
using PMSModule.Forms.Store;
using System.Windows;
using System.Linq.Expressions;
	using ViewModelBaseSolutions;
	using ImportExport.ViewModels;

namespace PMSModule.ViewModels.MainForm
{
	public class VesselMenuButtonViewModel : NotificationObject
	{
		/// <summary>
		/// Owner-supplied callbacks; either may be null, and both call sites check for that before
		/// invoking.
		/// </summary>
		private Action _ShowPopupWithVessels;
		private Action _OnImportExecuted;

		#region Visibility Property
		public Visibility BtnStore_Visibility { get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company ? Visibility.Collapsed : Visibility.Visible; } }
		public Visibility BtnExportImport_Visibility { get { return AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship || AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.AutoShip ? Visibility.Visible : Visibility.Collapsed; } }
		public Visibility BtnSMS_Visibility { get { return AppManager.CommonInfo.Module_IsTypeShip ? Visibility.Visible : Visibility.Collapsed; } }
		#endregion

		private CurrentVesselStatisticViewModel _currentVesselStatisticVM;
		public CurrentVesselStatisticViewModel CurrentVesselStatisticVM { get { return _currentVesselStatisticVM; } private set { _currentVesselStatisticVM = value; } }
		private CompanylStatisticViewModel _companylStatisticVM;
		public CompanylStatisticViewModel CompanylStatisticVM { get { return _companylStatisticVM; } private set { _companylStatisticVM = value; } }

		#region Command
		private DelegateCommand _planningCommand; public DelegateCommand PlanningCommand { get { return _planningCommand; } private set { _planningCommand = value; } }
		private DelegateCommand _vesselCatalogueCommand; public DelegateCommand VesselCatalogueCommand { get { return _vesselCatalogueCommand; } private set { _vesselCatalogueCommand = value; } }
		private DelegateCommand _storeVesselCommand; public DelegateCommand StoreVesselCommand { get { return _storeVesselCommand; } private set { _storeVesselCommand = value; } }
		private DelegateCommand _inputCounterValuesCommand; public DelegateCommand InputCounterValuesCommand { get { return _inputCounterValuesCommand; } private set { _inputCounterValuesCommand = value; } }
		private DelegateCommand _vesselDocManagementCommand; public DelegateCommand VesselDocManagementCommand { get { return _vesselDocManagementCommand; } private set { _vesselDocManagementCommand = value; } }
		private DelegateCommand _exportImportCommand; public DelegateCommand ExportImportCommand { get { return _exportImportCommand; } private set { _exportImportCommand = value; } }
		private DelegateCommand _vesselOrderCommand; public DelegateCommand VesselOrderCommand { get { return _vesselOrderCommand; } private set { _vesselOrderCommand = value; } }
		private DelegateCommand _SMSCommand; public DelegateCommand SMSCommand { get { return _SMSCommand; } private set { _SMSCommand = value; } }
		#endregion

		private LastImportPackageFromCurrentShipViewModel _lastImportPackageFromCurrentShipVM;
		public LastImportPackageFromCurrentShipViewModel LastImportPackageFromCurrentShipVM { get { return _lastImportPackageFromCurrentShipVM; } private set { _lastImportPackageFromCurrentShipVM = value; } }
		#region constructor
		/// <summary>
		/// True when Shared.Module.CurrentShip is set; CurrentShipChange raises its notification so
		/// dependent bindings re-read it.
		/// </summary>
		public bool IsVesselSelected { get { return Shared.Module.CurrentShip != null; } }

		public VesselMenuButtonViewModel(Action showPopupAction, Action onImportExecuted)
		{
			// Commands and the ship-change hook are set up first. This is harmless because the
			// statistic view models assigned below are only used when a command runs, not during
			// setup.
			InitializeVM();
			_ShowPopupWithVessels = showPopupAction;
			_OnImportExecuted = onImportExecuted;
			// These are the instances held by Module, so recalculating them here updates whatever
			// else binds to those same objects.
			CompanylStatisticVM = Module.CompanylStatisticVM;
			CurrentVesselStatisticVM = Module.CurrentVesselStatisticVM;
			LastImportPackageFromCurrentShipVM = Module.LastImportPackageFromCurrentShipVM;
			
		}

		private void InitializeVM()
		{
			PlanningCommand = new DelegateCommand(OnPlanningCommand);
			VesselCatalogueCommand = new DelegateCommand(OnVesselCatalogueCommand);
			StoreVesselCommand = new DelegateCommand(OnStoreVesselCommand);
			InputCounterValuesCommand = new DelegateCommand(OnInputCounterValuesCommand);
			VesselDocManagementCommand = new DelegateCommand(OnVesselDocManagementCommand);
			ExportImportCommand = new DelegateCommand(OnExportImportCommand);
			VesselOrderCommand = new DelegateCommand(OnVesselOrderCommand);
			SMSCommand = new DelegateCommand(OnSMSCommand);
			// Registers CurrentShipChange with the ship manager so a change of current ship
			// refreshes IsVesselSelected.
			CurrentShipManager.SetActionOnCurrentShipChanged(CurrentShipChange);
		}
		private void CurrentShipChange()
		{
			this.RaisePropertyChanged(() => IsVesselSelected);
		}
		#endregion

		private void OnPlanningCommand()
		{
			ViewCreator.JobsPlanningView_Show();
			// The planning view is modal, so statistics are recalculated
			// only after edits are finished.
			CurrentVesselStatisticVM.CalculateStoreAndPlanStatistic();
			if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company) CompanylStatisticVM.CalculateStoreStatistic();
		}
		private void OnVesselCatalogueCommand()
		{
			// ShowDialog blocks until the form closes, so the recalculation below sees the user's
			// changes. The company-wide store statistic is recalculated only in the Company
			// module.
			VesselCatalogueForm f = new VesselCatalogueForm(null);
			f.ShowDialog();
			CurrentVesselStatisticVM.CalculateStoreAndPlanStatistic();
			if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company) CompanylStatisticVM.CalculateStoreStatistic();
		}
		private void OnStoreVesselCommand()
		{
			// Only store statistics are recalculated after the store form closes, since only those
			// can change there.
			StoreForm f = new StoreForm(true, null, false, true, null, false);
			f.ShowDialog();
			CurrentVesselStatisticVM.CalculateStoreStatistic();
		}
		private void OnInputCounterValuesCommand()
		{
			// No statistic is refreshed after entering counter values.
			CurrentCounterValuesForm f = new CurrentCounterValuesForm();
			f.ShowDialog();
		}
		private void OnVesselDocManagementCommand()
		{
			// CheckStatusDate is passed as a lambda, so the view reads its value when it calls it
			// rather than receiving a value fixed when the view opens.
			DMSModule.ViewCreator.VesselDocumentsView_Show(() => Module.CheckStatusDate, Module.UseLastExportDate, Module.LastIEPackageForCurrentShipVM);
			CurrentVesselStatisticVM.CalculateDocumentsStatistic();
		}
		private void OnVesselOrderCommand()
		{
			// Requisitions are available only in the Company or Ship module; any other module
			// shows a not-available message and opens nothing.
			if (AppManager.CommonInfo.Module_IsCompany || AppManager.CommonInfo.Module_IsShip)
			{
				// The requisition list always opens editable from this button.
				bool ReadOnly = false;
				ViewCreator.RequisitionListView_Show(ReadOnly);
				CurrentVesselStatisticVM.CalculateRequsitionNotClosedByCompany();
			}
			else MsgInformation.Show(ResourcesMainW.txtNotAvailableModule);
		}

		private void OnSMSCommand()
		{
			// SMS is blocked by the DisallowSMS flag, with a message about the license instead of
			// the view.
			if (AppManager.CommonInfo.DisallowSMS)
				MsgInformation.Show(ResourcesMainW.txtNotAvailableModuleForLic);
			else
				DMSModule.ViewCreator.SmsView_Show();
		}
		/// <summary>
		/// Public entry point for the view. It does nothing when no popup action was supplied.
		/// </summary>
		public void ShowPopupWithVessels()
		{
			if (_ShowPopupWithVessels != null) _ShowPopupWithVessels();
		}
		#region help func

		private void OnExportImportCommand()
		{
			// The last-import view model is reloaded before the owner's import callback runs, so
			// it shows fresh data first. Either step is skipped when its target is null.
			if (Module.LastImportPackageFromCurrentShipVM != null) Module.LastImportPackageFromCurrentShipVM.Reload();
			if (_OnImportExecuted != null) _OnImportExecuted();
		}
		#endregion
	}
}
