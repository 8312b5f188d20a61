/*
 * Backs the panel for downloading packages from the server. It keeps the list of packages found
 * and wires four commands to it. The actual download and cancel go to the two actions given at
 * construction. Setting DataForDownload re-raises every property computed from the list and tells
 * GlobalIEManager that visibility may have changed. Edits made to the list in place raise nothing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using ImportExport.UI;
using ImportExport.Managers.ADE;
using System.Linq;
using Message = UIMessager.Services.Message;
using ImportExport.Managers;
using ImportExport.Services;
using System.Windows;

namespace ImportExport.ViewModels.ADE
{
	public class Downloading_ADEInfoViewModel : Base_ADEInfoViewModel
	{
		private Action<List<UI_DownloadingPackage>> OnDownloadPackages;
		private Action CancelWorking;

		private List<UI_DownloadingPackage> _DataForDownload;
		private int _ProcessedNumber;
		private int _Number;
		private bool _IsDownloading;
		private bool _IsFailedToDownload;

		public DelegateCommand CheckPackagesForDownloadCommand { get; private set; }
		public DelegateCommand DownloadPackagesCommand { get; private set; }
		public DelegateCommand ViewDownloadedPackagesCommand { get; private set; }
		public DelegateCommand CancelDownloadingCommand { get; private set; }
		
		#region Properties

		public override bool HasVissibleElements 
		{ 
			get 
			{ 
				// The panel shows when packages are listed, when the last download failed, or when
				// the server can be checked.
				return HasPackagesForDownload || IsFailedToDownload || CanCheckServer; 
			} 
		}

		public bool HasPackagesForDownload
		{
			get { return DataForDownload != null && DataForDownload.Count() > 0; }
		}

		internal List<UI_DownloadingPackage> DataForDownload
		{
			get { return _DataForDownload; }
			set
			{
				_DataForDownload = value;
				RaisePropertyChanged(() => HasPackagesForDownload);
				RaisePropertyChanged(() => HasVissibleElements);
				RaisePropertyChanged(() => CanDownloadAllPackages);
				RaisePropertyChanged(() => DownloadingText);

				OnHasVisibleElementsChanged();
			}
		}

		public bool CanDownloadAllPackages 
		{
			get
			{
				// This needs a non-empty list whose packages all pass PackageSizeManager's check.
				return DataForDownload != null && DataForDownload.Count() > 0 && PackageSizeManager.AllPackagesArePassed(DataForDownload);
			}
		}

		public int ProcessedNumber
		{
			get { return _ProcessedNumber; }
			set
			{
				_ProcessedNumber = value;
				RaisePropertyChanged(() => ProcessedNumber);

				// DownloadingText is re-raised only while downloading. For example,
				// ProcessedNumber 3 and Number 10 format txtDownloadng with 3 and 10.
				if (IsDownloading)
					RaisePropertyChanged(() => DownloadingText);
			}
		}

		public int Number
		{
			get { return _Number; }
			set
			{
				_Number = value;
				RaisePropertyChanged(() => Number);

				if (IsDownloading)
					RaisePropertyChanged(() => DownloadingText);
			}
		}
		
		public bool IsDownloading
		{
			get { return _IsDownloading; }
			set
			{
				_IsDownloading = value;
				RaisePropertyChanged(() => IsDownloading);
			}
		}

		public string DownloadingText
		{
			get { return string.Format(Properties.Resources.txtDownloadng, ProcessedNumber, Number); }
		}

		public bool IsFailedToDownload
		{
			get { return _IsFailedToDownload; }
			set
			{
				_IsFailedToDownload = value;
				RaisePropertyChanged(() => IsFailedToDownload);
				RaisePropertyChanged(() => HasVissibleElements);
				OnHasVisibleElementsChanged();
			}
		}

		public bool CanCheckServer
		{
			get
			{
				// Server checks are offered only when import from the server is available and the
				// import mode is not Auto.
				return AccessManager.IsImportFromServer_available && ADESettings.AdminSettings.ImportMode != DataChangeMode.Auto;
			}
		}
		#endregion

		/// <summary>
		/// Either action may be null, and the download and cancel commands skip a null action.
		/// </summary>
		public Downloading_ADEInfoViewModel(Action<List<UI_DownloadingPackage>> DownloadPackages, Action cancelWorking)
		{
			OnDownloadPackages = DownloadPackages;
			CancelWorking = cancelWorking;

			DownloadPackagesCommand = new DelegateCommand(OnDownloadPackages_Executed);
			ViewDownloadedPackagesCommand = new DelegateCommand(OnViewDownloadPackages_Executed);
			CancelDownloadingCommand = new DelegateCommand(OnCancelDownloadingCommand_Executed);
			CheckPackagesForDownloadCommand = new DelegateCommand(OnCheckPackagesForDownloadCommand_Executed);
		}
		
		private void OnDownloadPackages_Executed()
		{
			if (OnDownloadPackages != null)
				OnDownloadPackages(DataForDownload);
		}

		private void OnViewDownloadPackages_Executed()
		{
			// The view gets the same download action, so downloads started from it go through the
			// same callback.
			ViewCreator.DownloadingPackagesView_Show(DataForDownload, OnDownloadPackages);
		}

		private void OnCancelDownloadingCommand_Executed()
		{
			// Nothing is cancelled unless the user confirms with Yes. After that the cancel action
			// runs, and then the downloading flag and the list are reset.
			MessageBoxResult result = Message.MsgConfirm.Show(Properties.Resources.mCancelDownloading);

			if (result == MessageBoxResult.Yes)
			{
				if (CancelWorking != null)
					CancelWorking();

				IsDownloading = false;
				DataForDownload = null;
			}
		}

		private void OnCheckPackagesForDownloadCommand_Executed()
		{
			// Access is checked again here because the command has no CanExecute.
			if (AccessManager.IsImportFromServer_available)
				GlobalIEManager.DownloadManager.OnCheckDownloadingPacket();
		}
		
		internal void ADESettingsChanged()
		{
			// Both properties read ADE settings, so they are re-raised when those settings change.
			RaisePropertyChanged(() => CanDownloadAllPackages);
			RaisePropertyChanged(() => CanCheckServer);
		}

		public override void Clear()
		{
			DataForDownload = null;
		}

		/// <summary>
		/// Dropping the list hides the panel unless a failed download or an allowed server check
		/// still keeps it visible.
		/// </summary>
		public void ConnectionIsFaled()
		{
			DataForDownload = null;
		}

		internal void OnUserChanged()
		{
			// CanCheckServer depends on AccessManager, so it is re-raised and the global
			// visibility is refreshed.
			RaisePropertyChanged(() => CanCheckServer);
			OnHasVisibleElementsChanged();
		}
	}
}
