/*
 * Wraps one job with its missed pre-plan entries for display. GenerateMissedPlan fetches the
 * missed entries through UI_JobPlan, groups them per job, wraps each group and orders the result
 * by its earliest date. Each wrapper exposes that earliest date, a count and a cached text of all
 * dates, and SetCommand binds an action that receives the earliest date.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PMSModule.UIEntities
{
    using DBServices.PMS;
    using EQUIPAGEModule.UI;
    using Microsoft.Practices.Prism.Commands;
    using PMSModule.UI.Directories;

    /// <summary>
    /// Информация о предпланах работ (или о пропущенных) для работы
    /// </summary>
    public class UI_PlanForJob : BaseLib.Services.NotifyPropertyChanged
    {
        public DelegateCommand Command { get; private set; }
        public List<UI_JobPlan> PlanList { get; private set; }
        public UI_Job Job { get; private set; }

        /// <summary>
        /// Filled on the first read of AllPlanDates and never reset, so later changes to PlanList
        /// do not show in that text.
        /// </summary>
        private string _AllDates = null;

        public int PlanItemsCount
        {
            get
            {
                // A null list counts as zero items instead of throwing.
                return PlanList != null ? PlanList.Count() : 0;
            }
        }

        public DateTime FirstDatePlan
        {
            get
            {
                // First throws on an empty list and the Select throws on a null one, so this needs
                // at least one plan.
                return PlanList.Select(p => p.PlanDate).OrderBy(p => p).First();
            }
        }

        public string AllPlanDates
        {
            get
            {
                if (_AllDates == null)
                {
                    // Dates are joined in ascending order: plans on 10 and 3 March give the 3
                    // March date, a comma and a space, then 10 March. With no plans the cache
                    // stays null and the loop runs again on every read.
                    foreach (DateTime item in PlanList.Select(p => p.PlanDate).OrderBy(p => p))
                    {
                        if (_AllDates == null)
                            _AllDates = item.ToShortDateString();
                        else
                            _AllDates = String.Format("{0}, {1}", _AllDates, item.ToShortDateString());
                    }
                }

                // With no dates the null cache formats as empty, leaving only the resource text,
                // colon and space.
                var res = String.Format("{0}: {1}", PMSModule.Properties.Resources.txtJobMissed, _AllDates);
                return res;
            }
        }

        public UI_PlanForJob(UI_Job job, List<UI_JobPlan> planList)
        {
            this.Job = job;
            this.PlanList = planList;
        }

        /// <summary>
        /// Установка команды
        /// </summary>
        public void SetCommand(Action<DateTime> onCommand)
        {
            // The earliest date is read when the command runs, not when it is set; a null callback
            // makes the command do nothing.
            this.Command = new DelegateCommand(() =>
            {
                if (onCommand != null)
                    onCommand(FirstDatePlan);
            });
            // Command is replaced rather than changed, so bindings need this notice to pick up the
            // new instance.
            RaisePropertyChanged(() => Command);
        }

        public static List<UI_PlanForJob> GenerateMissedPlan(int? shipId, bool isLoadAllJobTypes, UI_JobType jobType, bool isLoadAllResponsibles, UI_Rank responsible, List<int> avaiblePartitions, bool isLoadAllAvaiblePartitions, UI_Partition partition, DateTime checkdate)
        {
            List<UI_PlanForJob> list = new List<UI_PlanForJob>();

            //1. Все пропущенные предпланы
            var missedPlans = UI_JobPlan.GetMissedPlanItems(shipId, isLoadAllJobTypes, jobType, isLoadAllResponsibles, responsible, avaiblePartitions, isLoadAllAvaiblePartitions, partition, checkdate);

            //2. Группировка по работам
            var groupby = missedPlans.GroupBy(p => p.Job, new DBServices.EntityComparer<UI_Job>())
                .Select(p => new { job = p.Key, plans = p.ToList() });

            // Entries are grouped by EntityComparer rather than by reference, and every group
            // holds at least one plan, which keeps FirstDatePlan from throwing in the sort below.
            foreach (var item in groupby)
            {
                list.Add(new UI_PlanForJob(item.job, item.plans));
            }

            //3. Сортировка по первой дате предпланов
            var listsort = list.OrderBy(p => p.FirstDatePlan).ToList();
            return listsort;
        }
    }
}
