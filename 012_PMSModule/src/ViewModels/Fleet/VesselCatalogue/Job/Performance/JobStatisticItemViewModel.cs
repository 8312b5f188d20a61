/*
 * Holds job statistics for one vessel over a date range: counts of not-on-time jobs and of all
 * jobs, split into critical and non-critical, plus percentages. The constructor gets the four
 * counts from JobHistoryRecordService.CountStatisticForShipByPeriod. It feeds them to a new
 * JobStatisticCalculationViewModel's CountStatistic, then copies that object's counts and
 * percentages into the notifying properties here. The calculation object stays available in
 * JobStatisticCalculationVM next to Vessel. The parameterless constructor leaves counts at zero
 * and percentages null.
 */
using DBServices.UsualEntity;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.ViewModels.Services.Jobs;
using System;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Performance
{
    internal class JobStatisticItemViewModel : NotificationObject
    {
        #region необходимые свойства

        private int _Count_IsNotOnTime_Critical;
        private int _Count_All_Critical;
        /// <summary>
        /// Nullable, so the parameterless constructor leaves the percentage null rather than zero.
        /// </summary>
        private decimal? _Percent_IsNotOnTimeOfAll_Critical;

        private int _Count_IsNotOnTime_NotCritical;
        private int _Count_All_NotCritical;
        /// <summary>
        /// Backs the property Percent_IsNotOnTimeOfAll_NotCritical despite the differing field
        /// name. Rename both together if either changes.
        /// </summary>
        private decimal? _Percent_IsNotOnTimeOfIsAll_NotCritical;

        /// <summary>
        /// Covers critical and non-critical jobs together; it is filled only from the calculation
        /// object.
        /// </summary>
        private decimal? _Percent_IsNotOnTimeOfAll_Common;

        public int Count_IsNotOnTime_Critical
        {
            get { return _Count_IsNotOnTime_Critical; }
            set
            {
                _Count_IsNotOnTime_Critical = value;
                RaisePropertyChanged(() => this.Count_IsNotOnTime_Critical);
            }
        }

        public int Count_All_Critical
        {
            get { return _Count_All_Critical; }
            set
            {
                _Count_All_Critical = value;
                RaisePropertyChanged(() => this.Count_All_Critical);
            }
        }

        public decimal? Percent_IsNotOnTimeOfAll_Critical
        {
            get { return _Percent_IsNotOnTimeOfAll_Critical; }
            set
            {
                _Percent_IsNotOnTimeOfAll_Critical = value;
                RaisePropertyChanged(() => this.Percent_IsNotOnTimeOfAll_Critical);
            }
        }

        public int Count_IsNotOnTime_NotCritical
        {
            get { return _Count_IsNotOnTime_NotCritical; }
            set
            {
                _Count_IsNotOnTime_NotCritical = value;
                RaisePropertyChanged(() => this.Count_IsNotOnTime_NotCritical);
            }
        }

        public int Count_All_NotCritical
        {
            get { return _Count_All_NotCritical; }
            set
            {
                _Count_All_NotCritical = value;
                RaisePropertyChanged(() => this.Count_All_NotCritical);
            }
        }

        public decimal? Percent_IsNotOnTimeOfAll_NotCritical
        {
            get { return _Percent_IsNotOnTimeOfIsAll_NotCritical; }
            set
            {
                _Percent_IsNotOnTimeOfIsAll_NotCritical = value;
                RaisePropertyChanged(() => this.Percent_IsNotOnTimeOfAll_NotCritical);
            }
        }

        public decimal? Percent_IsNotOnTimeOfAll_Common
        {
            get { return _Percent_IsNotOnTimeOfAll_Common; }
            set
            {
                _Percent_IsNotOnTimeOfAll_Common = value;
                RaisePropertyChanged(() => this.Percent_IsNotOnTimeOfAll_Common);
            }
        }

        #endregion

        public JobStatisticItemViewModel()
        {
        }

        public JobStatisticItemViewModel(Ship vessel, DateTime? DateFrom, DateTime? DateTo)
        {
            // These locals share names with the fields and hide them inside this constructor. They
            // serve only as out targets, and the fields themselves are set through the properties
            // below.
            int _Count_IsNotOnTime_Critical, _Count_All_Critical, _Count_IsNotOnTime_NotCritical, _Count_All_NotCritical;

            // A new service instance is made for each item. The nullable dates are passed on
            // unchanged, so any handling of a missing bound is left to the service.
            new JobHistoryRecordService().CountStatisticForShipByPeriod(vessel, DateFrom, DateTo,
                                                out _Count_IsNotOnTime_Critical,
                                                out _Count_All_Critical,
                                                out _Count_IsNotOnTime_NotCritical,
                                                out _Count_All_NotCritical);

            // Counts are copied back from the calculation object rather than from the locals. So
            // whatever CountStatistic stores is what the item shows.
            JobStatisticCalculationVM = new JobStatisticCalculationViewModel();

            JobStatisticCalculationVM.CountStatistic(_Count_IsNotOnTime_Critical, _Count_All_Critical,
                                                     _Count_IsNotOnTime_NotCritical, _Count_All_NotCritical
                                                   );

            this.Vessel = vessel;
            this.Count_IsNotOnTime_Critical = JobStatisticCalculationVM.Count_IsNotOnTime_Critical;
            this.Count_All_Critical = JobStatisticCalculationVM.Count_All_Critical;
            this.Percent_IsNotOnTimeOfAll_Critical = JobStatisticCalculationVM.Percent_IsNotOnTimeOfAll_Critical;
            this.Count_IsNotOnTime_NotCritical = JobStatisticCalculationVM.Count_IsNotOnTime_NotCritical;
            this.Count_All_NotCritical = JobStatisticCalculationVM.Count_All_NotCritical;
            this.Percent_IsNotOnTimeOfAll_NotCritical = JobStatisticCalculationVM.Percent_IsNotOnTimeOfAll_NotCritical;
            this.Percent_IsNotOnTimeOfAll_Common = JobStatisticCalculationVM.Percent_IsNotOnTimeOfAll_Common;
        }

        #region необходимые свойства

        /// <summary>
        /// Both are auto-properties without change notification, so reassigning them later will not
        /// update bindings.
        /// </summary>
        public Ship Vessel { get; set; }
        public JobStatisticCalculationViewModel JobStatisticCalculationVM { get; set; }

        #endregion
    }
}
