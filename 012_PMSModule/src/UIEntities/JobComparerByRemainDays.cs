/*
 * Orders UI_Job items by the smallest remaining-days value among each job's next-execution
 * entries, following SortDirection. A job that has a value sorts before one without when ascending
 * and after it when descending. Two jobs without values compare equal, and so does any pair where
 * either argument is not a UI_Job.
 */
using MVVMHelper.Extensions;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning;
using System;
using System.Linq;

namespace PMSModule.UIEntities
{
    public class JobComparerByRemainDays : ICustomComparer
    {
        public System.ComponentModel.ListSortDirection SortDirection { get; set; }

        public int Compare(object x, object y)
        {
            UI_Job jobX = x as UI_Job;
            UI_Job jobY = y as UI_Job;
            if (jobX == null || jobY == null) return 0;

            int? remainX = jobX.NextExecutingInformationForJobPeriodVMList?.Min(i => i.Value_RemainInDays);
            int? remainY = jobY.NextExecutingInformationForJobPeriodVMList?.Min(i => i.Value_RemainInDays);
            if (remainX != null)
            {
                if (remainY != null)
                    return SortDirection == System.ComponentModel.ListSortDirection.Ascending ? remainX.Value.CompareTo(remainY.Value) : remainX.Value.CompareTo(remainY.Value)*-1;
                return SortDirection == System.ComponentModel.ListSortDirection.Ascending ? -1 : 1;
            }
            return remainY != null ? (SortDirection == System.ComponentModel.ListSortDirection.Ascending ? 1 : -1) : 0;
        }
    }
}
