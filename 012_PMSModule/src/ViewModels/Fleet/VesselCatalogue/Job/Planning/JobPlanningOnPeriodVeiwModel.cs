/*
 * Counts how many times a job falls due up to a chosen date and builds a tooltip, plus a warning
 * flag, explaining why that count may be unavailable. The constructor keeps the list of per-period
 * next-execution entries and, if the list is not empty, builds the tooltip. Its base text depends
 * on whether any entry has a planned date, and one suffix is added for each problem found; each
 * suffix also sets HasExclamation. CountNumberOfJobs counts from the entry with the earliest
 * planned date, found by GetMinPeriod. IsJobIntoPeriod checks the same list against the end date.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using PMSModule.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning
{
    /// <summary>
    /// Визуальное представления для формы плана работ на период.
    /// </summary>
    public class JobPlanningOnPeriodVeiwModel : NotificationObject
    {
        #region Fields
        private int? _NumberOfJobs;
        List<NextExecutingInformationForJobPeriodViewModel> _NextExecutingInformationForJobPeriodVMList;
        #endregion
        #region Properties
        /// <summary>
        /// Текст информации о том почему не рассчитано кол-во работ.
        /// </summary>
        public string NumberOfJobs_NA_ToolTip { get; private set; }
        /// <summary>
        /// Признак нужно ли помечать красным восклицательным знаком завершение выполнения.
        /// </summary>
        public bool HasExclamation { get; private set; }
        /// <summary>
        /// Кол-во работ в течении периода плана.
        /// </summary>
        public int? NumberOfJobs
        {
            get { return _NumberOfJobs; }
            set
            {
                _NumberOfJobs = value;
                RaisePropertyChanged(() => NumberOfJobs);
            }
        }
        /// <summary>
        /// Признак: true - есть счетчики без среднего значения в месяц (или оно равно нулю), false - нет.
        /// </summary>
        public bool SomeCountersDoNotHaveAvarageValue
        {
            get
            {
                // Only counter-based entries (not calendar ones) that have a counter are checked,
                // and a missing average and a zero average both count. For example, averages
                // {null} or {0} give true, while {15} gives false.
                return _NextExecutingInformationForJobPeriodVMList.Any(i => !i.IsCalendarPeriod && i.Period.RefObject_Counter.Counter != null && (!i.Period.RefObject_Counter.Counter.AverageValuePerMonth.HasValue || i.Period.RefObject_Counter.Counter.AverageValuePerMonth.HasValue && i.Period.RefObject_Counter.Counter.AverageValuePerMonth.Value == 0));
            }
        }
        #endregion Properties
        #region Constructors
        /// <summary>
        /// Инициализация объекта.
        /// </summary>
        /// <param name="nextExecutingInformationForJobPeriodVMList">периода работы, для которых нужно выполнить расчет</param>
        public JobPlanningOnPeriodVeiwModel(List<NextExecutingInformationForJobPeriodViewModel> nextExecutingInformationForJobPeriodVMList)
        {
            _NextExecutingInformationForJobPeriodVMList = nextExecutingInformationForJobPeriodVMList;
            // With a null or empty list, the tooltip stays null and HasExclamation stays false.
            // The list reference is still stored, so the methods below see an empty list rather
            // than null.
            if (nextExecutingInformationForJobPeriodVMList == null || nextExecutingInformationForJobPeriodVMList.Count == 0) return;
            NumberOfJobs_NA_ToolTip = nextExecutingInformationForJobPeriodVMList.Any(i => i.DateValue_Plan.HasValue) ? Properties.Resources.txtNumberOfJobs_NA_ToolTip_SomePeriods : Properties.Resources.txtNumberOfJobs_NA_ToolTip_Start;

            if (SomeCountersDoNotHaveAvarageValue)
            {
                NumberOfJobs_NA_ToolTip += Properties.Resources.txtNumberOfJobs_NA_ToolTip_NoAvarageValue;
                HasExclamation = true;
            }
            if (nextExecutingInformationForJobPeriodVMList.Any(i=> i.IsCounerValueInvalid || i.IsValuePlanCouldNotBeCalculated))
            {
                NumberOfJobs_NA_ToolTip +=Properties.Resources.txtNumberOfJobs_NA_ToolTip_InvalidValues;
                HasExclamation = true;
            }
            if (nextExecutingInformationForJobPeriodVMList.Any(i => i.IsCounterDontSetToObject))
            {
                NumberOfJobs_NA_ToolTip += Properties.Resources.txtNumberOfJobs_NA_ToolTip_NoCounter;
                HasExclamation = true;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Выполняет подсчет кол-ва работ исходя из значения самого раннего рассчитанного времени выполнения и до указанной даты.
        /// </summary>
        public void CountNumberOfJobs(DateTime dateTo)
        {
           if (_NextExecutingInformationForJobPeriodVMList == null) 
            {NumberOfJobs = null;
                return;
            }
            // The count is computed only while NumberOfJobs is null. Once it is set, later calls
            // with another dateTo leave it unchanged until the setter puts it back to null.
            if (NumberOfJobs == null)
            {
                NextExecutingInformationForJobPeriodViewModel period = GetMinPeriod();
                // The leading 1 counts the earliest planned execution itself. For a counter
                // period, the interval passed is the period value divided by the average and
                // truncated to int: for example, 500 / 20 gives 25. If no entry has a planned
                // date, NumberOfJobs stays null.
                if (period != null && period.DateValue_Plan.HasValue)
                    NumberOfJobs = 1 + (period.IsCalendarPeriod ? JobPlanHistoryManager.GetNumberOfJobForPeriod(period.Period.CalendarPeriod, period.DateValue_Plan.Value, dateTo) : JobPlanHistoryManager.GetNumberOfJobForPeriod((int)(period.Period.Period.Value/period.Value_Average.Value), period.DateValue_Plan.Value, dateTo));
            }
        }
        /// <summary>
        /// Получить признак меж дат есть работы.
        /// </summary>
        public bool IsJobIntoPeriod(DateTime dateTo)
        {
            bool result = false;
            if (_NextExecutingInformationForJobPeriodVMList == null) return result;
            foreach (NextExecutingInformationForJobPeriodViewModel item in _NextExecutingInformationForJobPeriodVMList)
            {
                // An entry with no planned date counts as falling within the period. Otherwise,
                // its planned date must be on or before dateTo. The loop does not stop at a match,
                // so the result is true if any entry qualifies.
                if (!item.DateValue_Plan.HasValue || (item.DateValue_Plan.HasValue && item.DateValue_Plan.HasValue && item.DateValue_Plan.Value <= dateTo))
                    result = true;
            }

            return result;
        }
        public NextExecutingInformationForJobPeriodViewModel GetMinPeriod()
        {
            // Entries without a planned date are skipped. OrderBy is stable, so ties keep their
            // list order, and the result is null if no entry has a date.
            return _NextExecutingInformationForJobPeriodVMList == null ? null : _NextExecutingInformationForJobPeriodVMList.Where(i => i.DateValue_Plan.HasValue).OrderBy(i => i.DateValue_Plan).FirstOrDefault();
        }
        #endregion



    }
}
