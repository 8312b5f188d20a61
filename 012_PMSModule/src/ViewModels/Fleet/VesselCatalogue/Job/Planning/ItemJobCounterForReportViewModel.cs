/*
 * Groups a job, a date and a period-planning view model into one Prism NotificationObject holding
 * three plain auto-properties.
 */
using PMSModule.UIEntities;
using System;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    class ItemJobCounterForReportViewModel : Microsoft.Practices.Prism.ViewModel.NotificationObject
    {
        /// <summary>
        /// These auto-properties raise no PropertyChanged when assigned, even though the class
        /// derives from NotificationObject.
        /// </summary>
        public UI_Job CurrentJob { get; set; }
        public DateTime ExecuteDate { get; set; }
        public NextExecutingInformationForJobPeriodViewModel InformationForJobPlanningOnPeriodVM { get ; set ; }
    }
}
