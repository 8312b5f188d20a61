/*
 * Backs a window that shows statistics for an export package and can save it again to a file. The
 * constructor loads the statistics at once and records success in IsLoaded. The user then picks a
 * path, which sets FilePath and FileSelected, and the re-export command writes the package there.
 * CloseView is raised whenever the window should close.
 */
using System;
using System.Linq.Expressions;
using BaseLib;
using DBServices.UsualEntity;
using ImportExport.Managers;
using ImportExport.Managers.Export.PackageSaver;
using Microsoft.Practices.Prism.Commands;
using Message = UIMessager.Services.Message;

namespace ImportExport.ViewModels
{
	public class ExportPackageBrowsingViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
	{
		private ExportImportPackage _SelectedPackage;
		private OnPackageChanged _OnPackageChanged;
		
		private StatisticPanelViewModel _Statistic;
		private string _FilePath;
		private bool _FileSelected;
		private bool _closeView;

		public bool IsLoaded { get; private set; }
		public DelegateCommand ChooseFilePathCommand { get; private set; }
		public DelegateCommand ReexportCommand { get; private set; }

		public StatisticPanelViewModel Statistic
		{
			get { return _Statistic; }
			private set
			{
				_Statistic = value;
				RaisePropertyChanged(() => Statistic);
			}
		}
		
		public string FilePath
		{
			get { return _FilePath; }
			set
			{
				_FilePath = value;
				RaisePropertyChanged(() => FilePath);
			}
		}

		public bool FileSelected
		{
			get { return _FileSelected; }
			set
			{
				_FileSelected = value;
				RaisePropertyChanged(() => FileSelected);
			}
		}
		
		public bool CloseView
		{
			get { return _closeView; }
			set
			{
				_closeView = value;
				RaisePropertyChanged(() => CloseView);
			}
		}

		#region Constructors
		public ExportPackageBrowsingViewModel(ExportImportPackage selectedPackage, OnPackageChanged onPackageChanged)
		{
			ChooseFilePathCommand = new DelegateCommand(OnChooseFilePathCommand);
			ReexportCommand = new DelegateCommand(OnExportCommand);

			_SelectedPackage = selectedPackage;
			_OnPackageChanged = onPackageChanged;

			// Statistics are built before the constructor returns. A failure shows up as IsLoaded
			// false with CloseView already set.
			IsLoaded = LoadData();
		}
		#endregion Constructors
		
		#region Private Methods
		private bool LoadData()
		{
			try
			{
				bool existWarning;
				Statistic = new StatisticPanelViewModel(PackageStatistic.GetTextForViewPackage(_SelectedPackage, out existWarning));
				// When the statistics report a warning, the package is passed to the callback, and
				// the callback's bool result is ignored.
				if (existWarning && _OnPackageChanged != null)
					_OnPackageChanged(_SelectedPackage);
				return true;
			}
			catch (Exception ex)
			{
				AppManager.WriteLog(ex, "Error in browsing export package!");
				Message.MsgError.Show(UIMessager.Properties.Resources.mErLoad);
				CloseView = true;
				return false;
			}
		}

		private void OnChooseFilePathCommand()
		{
			// The suggested file name comes from the package number.
			string fileName = ExportPackageSaver.GetDefaultFileNameForCurrentShip(_SelectedPackage.Number);
			string fileNameChoice = FileDialogManager.ChooseFileForSaving(Module.EXPORT_EXTENTION, fileName, "Export Packet");

			// A cancelled dialog leaves the previous path and FileSelected as they were.
			if (fileNameChoice == null) return;

			FilePath = fileNameChoice;
			FileSelected = true;
		}

		private void OnExportCommand()
		{
			ReexportPackageSaver exportSaver = new ReexportPackageSaver(_SelectedPackage);
			// The view closes after either outcome. A failure shows the stored user message
			// instead of a success note.
			if (exportSaver.ResaveExportPacket(FilePath))
			{
				Message.MsgInformation.Show(string.Format(Properties.Resources.mResavingExportPacketOk, FilePath));
				CloseView = true;
			}
			else
			{
				new UserMsg().Show(Message.MsgError.BaseType.UserMsg, null, false);
				CloseView = true;
			}
		}
		#endregion
		
		#region Delegates
		public delegate bool OnPackageChanged(ExportImportPackage package);
		#endregion
	}
}
