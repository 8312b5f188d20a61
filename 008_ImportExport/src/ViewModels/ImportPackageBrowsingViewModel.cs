/*
 * Backs a read-only window that shows statistics for an import package. It works like the export
 * browser without the save path. Statistics are loaded in the constructor, and a reported warning
 * passes the package to the callback. Any exception is logged and shown, and it turns into
 * IsLoaded false with CloseView set.
 */
using System;
using System.Linq.Expressions;
using BaseLib;
using DBServices.UsualEntity;
using ImportExport.Managers;
using Message = UIMessager.Services.Message;

namespace ImportExport.ViewModels
{
	public class ImportPackageBrowsingViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
	{
		private ExportImportPackage _SelectedPackage;
		private OnPackageChanged _OnPackageChanged;

		private StatisticPanelViewModel _Statistic;
		private bool _closeView;

		public bool IsLoaded { get; private set; }

		public StatisticPanelViewModel Statistic
		{
			get { return _Statistic; }
			private set
			{
				_Statistic = value;
				RaisePropertyChanged(() => Statistic);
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

		public ImportPackageBrowsingViewModel(ExportImportPackage selectedPackage, OnPackageChanged onPackageChanged)
		{
			_SelectedPackage = selectedPackage;
			_OnPackageChanged = onPackageChanged;

			IsLoaded = LoadData();
		}

		#region Private Methods
		private bool LoadData()
		{
			try
			{
				bool existWarning;
				Statistic = new StatisticPanelViewModel(PackageStatistic.GetTextForViewPackage(_SelectedPackage, out existWarning));
				// The callback's bool result is not used.
				if (existWarning && _OnPackageChanged != null)
					_OnPackageChanged(_SelectedPackage);
				return true;
			}
			catch (Exception ex)
			{
				AppManager.WriteLog(ex, "Error in browsing import package!");
				Message.MsgError.Show(UIMessager.Properties.Resources.mErLoad);
				CloseView = true;
				return false;
			}
		}
		#endregion

		#region Delegates
		public delegate bool OnPackageChanged(ExportImportPackage package);
		#endregion
	}
}
