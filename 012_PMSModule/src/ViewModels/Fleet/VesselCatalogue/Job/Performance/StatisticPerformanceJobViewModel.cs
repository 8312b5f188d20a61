/*
 * Holds the statistics period and turns executed job history records into four counts for
 * JobStatisticCalculationViewModel. The counts are the records on critical objects, how many of
 * those were not on time, and the same two counts for all other objects. A record counts as late
 * only when IsNotOnTime_Result is true, so a null result is not counted as late. For example, 3
 * critical records with 1 late and 5 others with 2 late give (1, 3, 2, 5). An empty list gives
 * four zeros.
 */
using DBServices.PMS;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.UI.Job;
using PMSModule.ViewModels.MainForm.Settings;
using PMSModule.ViewModels.Services.Jobs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    class StatisticPerformanceJobViewModel : NotificationObject
    {
        DateTime _PeriodDate_From;
        public DateTime PeriodDate_From
        {
            get { return _PeriodDate_From; }
            set { _PeriodDate_From = value; RaisePropertyChanged(() => PeriodDate_From); }
        }

        DateTime _PeriodDate_To;
        public DateTime PeriodDate_To
        {
            get { return _PeriodDate_To; }
            set { _PeriodDate_To = value; RaisePropertyChanged(() => PeriodDate_To); }
        }

        public JobStatisticCalculationViewModel JobStatisticCalculationVM { get; set; }

        public StatisticPerformanceJobViewModel()
        {
            JobStatisticCalculationVM = new JobStatisticCalculationViewModel();
        }

        public void CountStatistic(DateTime periodDate_From, DateTime periodDate_To, List<UI_JobHistoryRecord> jobHistoryRecordExecutedList)
        {
            PeriodDate_From = periodDate_From;
            PeriodDate_To = periodDate_To;

            // Job.Object.IsCritical is read with .Value, so every record needs a job, an object
            // and an IsCritical value.
            List<UI_JobHistoryRecord> criticalJobHistoryRecords = jobHistoryRecordExecutedList.Where(i => i.Job.Object.IsCritical.Value).ToList();
            int criticalJob_NotOnTime_Count = criticalJobHistoryRecords.Count(i => i.IsNotOnTime_Result.HasValue && i.IsNotOnTime_Result.Value);
            int criticalJob_AllInPeriod_Count = criticalJobHistoryRecords.Count();

            List<UI_JobHistoryRecord> equipmentJobHistoryRecords = jobHistoryRecordExecutedList.Where(i => !i.Job.Object.IsCritical.Value).ToList();
            int alquipmentJob_NotOnTime_Count = equipmentJobHistoryRecords.Count(i => i.IsNotOnTime_Result.HasValue && i.IsNotOnTime_Result.Value);
            int alquipmentJob_AllInPeriod_Count = equipmentJobHistoryRecords.Count();

            JobStatisticCalculationVM.CountStatistic(criticalJob_NotOnTime_Count, criticalJob_AllInPeriod_Count, alquipmentJob_NotOnTime_Count, alquipmentJob_AllInPeriod_Count);
            
        }
    }
}
