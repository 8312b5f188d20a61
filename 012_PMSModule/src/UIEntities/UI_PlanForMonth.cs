/*
 * Splits a flat list of job plans into one bucket per given month, each sorted by plan date.
 */
using BaseLib.AdditionalTypes;
using BaseLib.Services;
using DBServices.PMS;
using Microsoft.Practices.Prism.Commands;
using PMSModule.UI.Directories;
using Shared;
using System.Collections.Generic;
using System.Linq;

namespace PMSModule.UIEntities
{
   public class UI_PlanForMonth:NotifyPropertyChanged
    {
        public List<UI_JobPlan> PlanList { get; private set; }

        public MonthPeriod Month { get; private set; }

        public UI_PlanForMonth(MonthPeriod month, List<UI_JobPlan> planList)
        {
            Month = month;
            PlanList = planList;
          
        }



        internal static List<UI_PlanForMonth> GeneratePlanForMonthPeriod(List<MonthPeriod> monthList, List<UI_JobPlan> jobPlanList)
        {
            List<UI_PlanForMonth> monhtPeriodPlan = new List<UI_PlanForMonth>();
            foreach (var item in monthList)
            {
                // Matches on the month number only, so plans from January 2023 and January 2024
                // both land in a January bucket.
                List<UI_JobPlan> list = jobPlanList.Where(i => i.PlanDate.Month == item.Month).OrderBy(i => i.PlanDate).ToList();
                monhtPeriodPlan.Add(new UI_PlanForMonth(item, list));
            }
            return monhtPeriodPlan;
        }

    }
}
