/*
 * Holds the job plans of one calendar day for a plan view. A day created without a list is
 * fictive: its counts are zero and its show-day command does nothing. The executed and
 * not-executed counts come either from statistics loaded separately from the database or, when
 * none are loaded, from counting the list; the planned count is always counted from the list. The
 * static generators fill existing day objects from one query over a date range, or build a single
 * day with optional statistics.
 */
using BaseLib.Services;
using DBServices.PMS;
using EQUIPAGEModule.UI;
using Microsoft.Practices.Prism.Commands;
using PMSModule.UI.Directories;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PMSModule.UIEntities
{
    public  class UI_PlanForDay:NotifyPropertyChanged
    {
        public List<UI_JobPlan> PlanList
        {
            get { return _PlanList; }
            // Every count and flag is derived from PlanList, so all of them are re-raised when the
            // list is replaced.
            private set
            {
                _PlanList = value;
                RaisePropertyChanged(() => PlanList);
                RaisePropertyChanged(() => IsFictive);
                RaisePropertyChanged(() => Num_Executed);
                RaisePropertyChanged(() => Num_NonExecuted);
                RaisePropertyChanged(() => Num_Planned);
                RaisePropertyChanged(() => HasMissPlan);
                RaisePropertyChanged(() => IsPlanEmpty);
            }
        }
        public DelegateCommand ShowDayCommand { get; private set; }

        public DateTime Date { get; private set; }
        public bool IsFictive { get {return PlanList== null; } }

        /// <summary>
        /// When not null, these override the counts taken from the list;
        /// LoadStatisticForExecutedPlan sets them and ClearStatistic resets them.
        /// </summary>
        private int? num_Executed;
        private int? num_NonExecuted;
        private List<UI_JobPlan> _PlanList;

        /// <summary>
        /// Example: a list with 3 Executed, 1 NotExecuted and 2 None items gives 3 here, until
        /// loaded statistics of, say, 5 replace it; a fictive day gives 0 even with statistics
        /// loaded.
        /// </summary>
        public int Num_Executed { get { return !IsFictive ? num_Executed.HasValue ? num_Executed.Value : PlanList.Where(p => p.Result == JobPlanResult.Executed).Count() : 0; } }
        
        public int Num_NonExecuted { get { return !IsFictive ? num_NonExecuted.HasValue ? num_NonExecuted.Value : PlanList.Where(p => p.Result == JobPlanResult.NotExecuted).Count():0; } }

        public int Num_Planned { get { return !IsFictive ? PlanList.Where(p => p.Result == JobPlanResult.None).Count() : 0; } }

        /// <summary>
        /// True when unresolved items remain on a day before today's local date.
        /// </summary>
        public bool HasMissPlan { get { return Num_Planned > 0 && Date < DateTime.Now.Date; } }
        public bool IsPlanEmpty { get { return IsFictive||PlanList.Count == 0; } }


        public UI_PlanForDay(DateTime date)
        {
            Date = date;
        }

        public UI_PlanForDay(DateTime date, List<UI_JobPlan> planList)
        {
            Date = date;
            PlanList = planList;
        }


        public void SetPlanList(List<UI_JobPlan> planList)
        {
            PlanList = planList;
        }

        public void SetCommand(Action<DateTime> onShowDay)
        {
            // Each call replaces the previous command; a null callback or a fictive day makes the
            // command do nothing.
            ShowDayCommand=new DelegateCommand(() => {
                if (onShowDay != null && !IsFictive)
                    onShowDay.Invoke(Date);
                }
            );
            RaisePropertyChanged(() => ShowDayCommand);
        }


        public void LoadStatisticForExecutedPlan(int? shipId,
            bool isLoadAllJobTypes, UI_JobType jobType, bool isLoadAllResponsibles, UI_Rank responsible, List<int> avaiblePartitions, bool isLoadAllAvaiblePartitions, UI_Partition partition )
        {
            int executeCount, nonExecuteCount;
            // The counts come from their own database query through out parameters, not from
            // PlanList.
            PMS_JobPlan.GetExecutedPlanCountForDay(shipId, Date, isLoadAllAvaiblePartitions, avaiblePartitions, partition?.GetEntity(), isLoadAllJobTypes,
                jobType?.GetEntity(), isLoadAllResponsibles, responsible?.GetEntity(), out executeCount, out nonExecuteCount);
            this.num_Executed = executeCount;
            this.num_NonExecuted = nonExecuteCount;
            RaisePropertyChanged(() => Num_Executed);
            RaisePropertyChanged(() => Num_NonExecuted);
        }

        public void ClearStatistic()
        {
            this.num_NonExecuted = null;
            this.num_Executed = null;
            // Raising the names as strings has the same effect as the lambda form and lets views
            // fall back to counting the list.
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Num_Executed"));
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Num_NonExecuted"));
        }



        internal static List<UI_PlanForDay> GeneratePlanForPeriod(List<UI_PlanForDay> planForPeriod, int? shipId,
            DateTime startDate, DateTime endDate, bool loadOnlyActualPlan, bool loadAdditionalInfo, bool loadRequiredSpare, bool isLoadAllJobTypes, UI_JobType jobType,
            bool isLoadAllResponsibles, UI_Rank responsible, List<int> avaiblePartitions, bool isLoadAllAvaiblePartitions, UI_Partition partition, bool loadResponsiblePerson = false)
        {
            // One query covers the whole range without requisition info, then each day is filled
            // from the in-memory list. Matching uses exact DateTime equality, time of day
            // included. Example: 1 to 3 March gives three passes, and a day missing from
            // planForPeriod is skipped. The do-while runs at least once, even when endDate is
            // before startDate.
            List<UI_JobPlan> list = UI_JobPlan.GetForPeriod(shipId, startDate, endDate, loadOnlyActualPlan, loadAdditionalInfo, loadRequiredSpare,
                false, isLoadAllJobTypes, jobType, isLoadAllResponsibles, responsible, avaiblePartitions, isLoadAllAvaiblePartitions, partition, loadResponsiblePerson);
            DateTime date = startDate;
            do
            {
                UI_PlanForDay item = planForPeriod.Where(i => i.Date == date).FirstOrDefault();
                if (item != null)
                {
                    // Sorting by Result groups the items in the order of the JobPlanResult values.
                    item.SetPlanList(list.Where(p => p.PlanDate == date).OrderBy(i => i.Result).ToList());
                }
                date = date.AddDays(1);
            }
            while (date <= endDate);
            // Returns the same list instance it was given, with its items updated in place.
            return planForPeriod;
        }
        internal static UI_PlanForDay GeneratePlanForDay(int? shipId, DateTime date, bool loadOnlyActualPlan,
            bool isLoadAllJobTypes, UI_JobType jobType,
            bool isLoadAllResponsibles, UI_Rank responsible, List<int> avaiblePartitions, bool isLoadAllAvaiblePartitions,
            UI_Partition partition, bool loadStatictic, bool loadResponsiblePerson = false)
        {
            List<UI_JobPlan> list = UI_JobPlan.GetForDay(shipId, date, loadOnlyActualPlan, isLoadAllJobTypes, jobType, isLoadAllResponsibles,
                responsible, avaiblePartitions, isLoadAllAvaiblePartitions, partition, loadResponsiblePerson);
            // Statistics are loaded only on request; without them the counts come from the list.
            UI_PlanForDay daysPlan = new UI_PlanForDay(date, list.OrderBy(i => i.Result).ToList()); 
            if (loadStatictic)
                daysPlan.LoadStatisticForExecutedPlan(shipId,isLoadAllJobTypes, jobType, isLoadAllResponsibles, responsible, avaiblePartitions, isLoadAllAvaiblePartitions, partition);
                return daysPlan;
        }

    }
}
