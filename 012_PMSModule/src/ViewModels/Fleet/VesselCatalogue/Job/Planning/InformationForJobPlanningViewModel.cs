/*
 * Gathers the planning and execution information shown for one job. Load takes the job, asks
 * JobPlanHistoryManager to fill in its planning and history data, then wraps the job's last
 * history records in UI_JobHistoryRecord objects. From those records it builds one planning view
 * model per job interval, plus a matching report item, and exposes the job's active plan items as
 * a collection view. The history record properties must be set before the per-interval list is
 * generated, because generation reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PMSModule.UIEntities;
using PMSModule.UI.Job;
using UI_JobHistoryRecord = PMSModule.UI.Job.UI_JobHistoryRecord;
using System.Windows.Data;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
	internal class InformationForJobPlanningViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
	{
		#region Поля

		private UI_Job _CurrentJob;
		private UI_JobHistoryRecord _JobHistoryRecord_LastExecutedOrRestarted;
		private UI_JobHistoryRecord _JobHistoryRecord_Postponed;
		private bool _ShowJobPlan;
		private ListCollectionView _InformationForJobPlanningOnPeriodVMList;
		private List<ItemJobCounterForReportViewModel> _ItemJobCounterForReportVMList;
		private ListCollectionView _ActivePlanItems;
		private ImportExport.ViewModels.LastImportPackageFromCurrentShipViewModel _LastImportPackageFromCurrentShipVM;

		#endregion

		#region Свойства

		public UI_Job CurrentJob
		{
			get { return _CurrentJob; }
			private set
			{
				_CurrentJob = value;
				RaisePropertyChanged(() => CurrentJob);
			}
		}

		public UI_JobHistoryRecord JobHistoryRecord_LastExecutedOrRestarted
		{
			get { return _JobHistoryRecord_LastExecutedOrRestarted; }
			set
			{
				_JobHistoryRecord_LastExecutedOrRestarted = value;
				RaisePropertyChanged(() => JobHistoryRecord_LastExecutedOrRestarted);
			}
		}

		public UI_JobHistoryRecord JobHistoryRecord_Postponed
		{
			get { return _JobHistoryRecord_Postponed; }
			set
			{
				_JobHistoryRecord_Postponed = value;
				RaisePropertyChanged(() => JobHistoryRecord_Postponed);
			}
		}

		public bool ShowJobPlan
		{
			get { return _ShowJobPlan; }
			private set { _ShowJobPlan = value; RaisePropertyChanged(() => ShowJobPlan); }
		}

		public ListCollectionView InformationForJobPlanningOnPeriodVMList
		{
			get { return _InformationForJobPlanningOnPeriodVMList; }
			private set
			{
				_InformationForJobPlanningOnPeriodVMList = value;
				RaisePropertyChanged(() => InformationForJobPlanningOnPeriodVMList);
			}
		}

		public List<ItemJobCounterForReportViewModel> ItemJobCounterForReportVMList
		{
			get { return _ItemJobCounterForReportVMList; }
			private set
			{
				_ItemJobCounterForReportVMList = value;
				RaisePropertyChanged(() => ItemJobCounterForReportVMList);
			}
		}

		public ListCollectionView ActivePlanItems
		{
			get { return _ActivePlanItems; }
			// IsPlanExisted is derived from this collection and has no setter, so its change is
			// raised here too.
			private set { _ActivePlanItems = value; RaisePropertyChanged(() => ActivePlanItems); RaisePropertyChanged(() => IsPlanExisted); }
		}

		/// <summary>
		/// False both when there is no plan collection and when it is empty.
		/// </summary>
		public Boolean IsPlanExisted { get { return ActivePlanItems != null ? ActivePlanItems.Count > 0 : false; } }

		public ImportExport.ViewModels.LastImportPackageFromCurrentShipViewModel LastImportPackageFromCurrentShipVM
		{
			get { return _LastImportPackageFromCurrentShipVM; }
			private set { _LastImportPackageFromCurrentShipVM = value; RaisePropertyChanged(() => LastImportPackageFromCurrentShipVM); }
		}
		#endregion

		#region Конструкторы
		public InformationForJobPlanningViewModel()
		{
			// Taken from Module once at construction; later changes to the module's value are not
			// picked up here.
			LastImportPackageFromCurrentShipVM = Module.LastImportPackageFromCurrentShipVM;
		}
		#endregion

		#region Методы
		/// <summary>
		/// Returns true only when the job is non-null and its planning data loaded. On false, the
		/// history records and lists from any earlier load are left unchanged.
		/// </summary>
		public Boolean Load(UI_Job job, Boolean showJobPlan)
		{
			CurrentJob = job;
			ShowJobPlan = showJobPlan;
			// CurrentJob and ShowJobPlan are already updated before this check, even for a null
			// job.
			if (CurrentJob == null)
				return false;
			if (JobPlanHistoryManager.LoadInfOfPlanningAndExecutingJob(CurrentJob, null, true))
			{
				// Filled from the job's LastExecutedOrRestartedOrPosponedHistoryRecord, so the
				// base record can itself be a postponement.
				JobHistoryRecord_LastExecutedOrRestarted =
					CurrentJob.LastExecutedOrRestartedOrPosponedHistoryRecord != null
						? new UI_JobHistoryRecord(CurrentJob.LastExecutedOrRestartedOrPosponedHistoryRecord)
						: null;
				JobHistoryRecord_Postponed = CurrentJob.LastPosponedHistoryRecord != null
						? new UI_JobHistoryRecord(CurrentJob.LastPosponedHistoryRecord)
						: null;

				// Must follow the two assignments above, since generation reads both records.
				InformationForJobPlanningOnPeriodVMList_Generate();

				if (CurrentJob.ActivePlanItems != null)
					ActivePlanItems = new ListCollectionView(CurrentJob.ActivePlanItems);
				else ActivePlanItems = null;


				return true;
			}
			return false;
		}

		void InformationForJobPlanningOnPeriodVMList_Generate()
		{
			// Without a base record or periods, the per-interval list and
			// ItemJobCounterForReportVMList both become null.
			if (JobHistoryRecord_LastExecutedOrRestarted == null
				|| CurrentJob.PeriodList == null)
			{
				InformationForJobPlanningOnPeriodVMList = null;
				ItemJobCounterForReportVMList = null;
				return;
			}
			// Report items are built in the same loop as the interval view models, so the two
			// lists stay one-to-one and in PeriodList order.
			ItemJobCounterForReportVMList = new List<ItemJobCounterForReportViewModel>();
			var result = new List<NextExecutingInformationForJobPeriodViewModel>();
			foreach (var period in CurrentJob.PeriodList)
			{
				// A calendar interval takes the first calendar counter record. A counter interval
				// takes the first record with the same counter type. Requiring a non-null
				// IdCounterType stops a typeless record matching an interval whose counter type is
				// also null.
				var counterRecord = JobHistoryRecord_LastExecutedOrRestarted.JobHistoryCounterRecords == null ?
					null :
					period.IsCalendarPeriod
										? JobHistoryRecord_LastExecutedOrRestarted.JobHistoryCounterRecords
												.Where(i => i.IsCalendarPeriod).FirstOrDefault()
										: JobHistoryRecord_LastExecutedOrRestarted.JobHistoryCounterRecords
												.Where(i => i.IdCounterType == period.RefObject_Counter.IdCounterType
															&& i.IdCounterType != null).FirstOrDefault();
				// Same matching against the postponed record, which may be absent, so this can be
				// null per interval.
				var counterRecordPostponed = JobHistoryRecord_Postponed == null || JobHistoryRecord_Postponed.JobHistoryCounterRecords == null ?
					null :
					period.IsCalendarPeriod
										? JobHistoryRecord_Postponed.JobHistoryCounterRecords
												.Where(i => i.IsCalendarPeriod).FirstOrDefault()
										: JobHistoryRecord_Postponed.JobHistoryCounterRecords
												.Where(i => i.IdCounterType == period.RefObject_Counter.IdCounterType
															&& i.IdCounterType != null).FirstOrDefault();
				var newViewModel = new NextExecutingInformationForJobPeriodViewModel(period, counterRecord ?? null, counterRecordPostponed ?? null);
				result.Add(newViewModel);
				var item = new ItemJobCounterForReportViewModel();
				item.InformationForJobPlanningOnPeriodVM = newViewModel;
				// Every report item carries the execute date of the base record, whatever its
				// interval.
				item.ExecuteDate = JobHistoryRecord_LastExecutedOrRestarted.ExecuteDate;
				item.CurrentJob = CurrentJob;
				ItemJobCounterForReportVMList.Add(item);
			}
			InformationForJobPlanningOnPeriodVMList = new ListCollectionView(result);
		}

		#endregion
	}
}
