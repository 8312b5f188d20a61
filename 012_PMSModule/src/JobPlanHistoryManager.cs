/*
 * Static helpers between the job and plan screens and the PMS data classes: they build new plan
 * items, load a job's history, periods, counters and active plan items, generate day lists and
 * plan dates for calendars, reports and auto-planning, and save, mark or delete plan items. Most
 * public methods wrap one data call in try/catch. They show UserMsgException through its own Show
 * and other exceptions through UserMsg or the log, then return null, false or 0 instead of
 * throwing. The ship-wide plan queries pass Shared.Module.UserAccess.AvailableIDPartitions along
 * with the filters. MarkNotExecutedJob, AutoPlanJobForPeriod and DeleteJobPlanItem ask for
 * confirmation before writing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BaseLib;
using BaseLib.AdditionalTypes;
using Converters.ToStringFormat;
using DBServices.PMS;
using DBServices.UsualEntity;
using EQUIPAGEModule.UI;
using PMSModule.UI;
using PMSModule.UI.Directories;
using PMSModule.UIEntities;
using PMSModule.ViewModels.Fleet.VesselCatalogue.Job.Planning;
using Resources;
using Resources.Properties;
using Shared;
using UI;
using UIMessager.Services.Message;

namespace PMSModule
{
    internal static class JobPlanHistoryManager
    {
        /// <summary>
        /// Builds a plan item dated today after loading the job's last executed-or-restarted
        /// history record with its counter records. Any failure is shown to the user and null is
        /// returned, so callers must check the result before using the plan.
        /// </summary>
        public static UI_JobPlan PrepareJobPlan(UI_Job job, bool loadLastExecutedOrRestartedHistoryRecord)
        {
            try
            {
                job.LoadLastExecutedOrRestartedHistoryRecord(true);
                return CreateNewJobPlan(job);
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Showother, ex); }
            return null;
        }

        /// <summary>
        /// Creates a new unsaved plan for today's date that takes the job's responsible rank and
        /// starts with Result None. SetChangeInfoForNewEntity stamps change information before the
        /// plan is handed out.
        /// </summary>
        private static UI_JobPlan CreateNewJobPlan(UI_Job job)
        {
            UI_JobPlan plan = new UI_JobPlan()
            {
                IdJob = job.Id,
                IdRank = job.IdResponsibleRank,
                PlanDate = DateTime.Today.Date,
                Result = JobPlanResult.None
            };
            PMSModuleManager.SetChangeInfoForNewEntity(plan);
            return plan;
        }

        /// <summary>
        /// Same as the private overload, but with an explicit plan date and a rank that may be
        /// null. AutoPlanJobForPeriod calls it once for each generated date.
        /// </summary>
        internal static UI_JobPlan CreateNewJobPlan(UI_Job job, int? idResponsibleRank,DateTime planDate)
        {
            UI_JobPlan plan = new UI_JobPlan()
            {
                IdJob = job.Id,
                IdRank = idResponsibleRank,
                PlanDate = planDate,
                Result = JobPlanResult.None
            };
            PMSModuleManager.SetChangeInfoForNewEntity(plan);
            return plan;
        }

        /// <summary>
        /// Returns true when the load finished and false after an error has already been shown, so
        /// a false result needs no further message.
        /// </summary>
        public static bool LoadLastHistoryForJob(UI_Job job, bool loadCounterRecords)
        {
            try
            {
                job.LoadLastHistoryRecord(loadCounterRecords);
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Showother, ex); }
            return false;
        }

        public static bool LoadLastExecutedOrRestartedHistoryForJob(UI_Job job, bool loadCounterRecords)
        {
            try
            {
                job.LoadLastExecutedOrRestartedHistoryRecord(loadCounterRecords);
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Showother, ex); }
            return false;
        }

        /// <summary>
        /// Builds a new UI_JobPlan from the source's Id alone; no other field of planSource is
        /// read. Returns null after a shown error.
        /// </summary>
        public static UI_JobPlan ReLoadJobPlanItem(PMS_JobPlan planSource)
        {
            try
            {
                return new UI_JobPlan(planSource.Id);
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Showother, ex); }
            return null;
        }

        /// <summary>
        /// Fills in what the planning and execution views need, in an order that matters. For
        /// started jobs, periods are loaded first because the counter step walks job.PeriodList.
        /// The history steps then load records only when they are missing, and counter records are
        /// fetched only for records that lack them. Errors are written to the log only, not shown,
        /// and give false.
        /// </summary>
        public static bool LoadInfOfPlanningAndExecutingJob(UI_Job job, List<PMS_Counter> сounterList = null, bool needLoadCurrentCountersValue = true, bool loadActivePlanItems = true)
        {
            try
            {
                if (job.IsStarted)
                {
                    // Periods are reloaded when they are missing or only partly loaded. A supplied
                    // counter list is handed to LoadPeriods instead of using the flag overload.
                    if (job.IPeriodList == null || !job.IsFullInfoOfPeriodsLoaded)
                    {
                        if (сounterList == null) job.LoadPeriods(true, false);
                        else
                            job.LoadPeriods(сounterList);
                    }

                    if (needLoadCurrentCountersValue)
                    {
                        // Only counter-based periods are visited; calendar periods and counter
                        // makets are skipped.
                        foreach (UI_JobPeriod jobPeriodItemView in job.PeriodList.Where(p => !p.IsCalendarPeriod && !p.IsCounterMaket))
                        {
                            // Outside the company module, the counter's last log record is always
                            // reloaded. Inside it, the record is loaded only when it has not been
                            // loaded yet.
                            if (!AppManager.CommonInfo.Module_IsCompany || jobPeriodItemView.RefObject_Counter.Counter.LastLogRecord == null)
                                jobPeriodItemView.RefObject_Counter.Counter.LoadLastLogRecord();
                        }
                    }
                }

                // When no last executed, restarted or postponed record is held, the last history
                // record is loaded first. Only if that record is of type Executed is the
                // executed-or-restarted record loaded on top.
                if (job.LastExecutedOrRestartedOrPosponedHistoryRecord == null)
                {
                    JobHistRecordType? lastRecordType = job.LoadLastHistoryRecord(true);
                    if (lastRecordType == JobHistRecordType.Executed)
                        job.LoadLastExecutedOrRestartedHistoryRecord(true);
                }

                // Counter records are loaded for each held record only while its
                // HistoryCounterRecords is still null, so repeated calls do not fetch them again.
                if (job.LastExecutedOrRestartedOrPosponedHistoryRecord != null && job.LastExecutedOrRestartedOrPosponedHistoryRecord.HistoryCounterRecords == null)
                    job.LastExecutedOrRestartedOrPosponedHistoryRecord.LoadCountersRecords(false, false);

                if (job.LastPosponedHistoryRecord != null && job.LastPosponedHistoryRecord.HistoryCounterRecords == null)
                    job.LastPosponedHistoryRecord.LoadCountersRecords(false, false);

                // Active plan items load only for started jobs whose IsPlanExisted is unknown or
                // true and whose ActivePlanItems is still null.
                if (loadActivePlanItems && job.IsStarted && (!job.IsPlanExisted.HasValue || job.IsPlanExisted.Value) && job.ActivePlanItems == null)
                    job.LoadActivePlanItems(true);

                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in LoadInfOfPlanningAndExecutingJob");
            }
            return false;
        }

        /// <summary>
        /// Creates one day entry for each date from dateFrom to dateTo and lets
        /// GeneratePlanForPeriod fill them. It then attaches the history record to each executed
        /// plan item. Returns null after a shown error.
        /// </summary>
        public static List<UI_PlanForDay> GetPlanForPeriodForReport(DateTime dateFrom, DateTime dateTo, bool loadOnlyActualPlan, bool loadRequiredSpare, UI_Item<UI_Rank> responsible, UI_Item<UI_JobType> jobType, UI_Item<UI_Partition> partition, bool loadResponsiblePerson = false)
        {
            try
            {
                List<UI_PlanForDay> daysList = GenerateDays(dateFrom, dateTo);
                // Each UI_Item filter is passed as a flag for Type All together with its
                // ItemObject.
                List<UI_PlanForDay> resultList = UI_PlanForDay.GeneratePlanForPeriod(daysList, Shared.Module.CurrentShipId, dateFrom, dateTo, loadOnlyActualPlan, true, loadRequiredSpare, jobType.Type == UI_TypeItem.All, jobType.ItemObject, responsible.Type == UI_TypeItem.All, responsible.ItemObject, Shared.Module.UserAccess.AvailableIDPartitions, partition.Type == UI_TypeItem.All, partition.ItemObject, loadResponsiblePerson);
                // Only plan items with Result Executed are given a history record; all others keep
                // whatever JobHistoryRecord they had.
                foreach (UI_JobPlan p in resultList.SelectMany(i => i.PlanList).Where(i => i.Result == JobPlanResult.Executed))
                {
                    p.JobHistoryRecord = PMS_JobHistoryRecord.GetByPlan(p);
                }

                return resultList;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Showother, ex); }
            return null;
        }

        public static List<UI_JobPlan> GetGraphicForPeriodByVesselForReport(Ship vessel, DateTime dateFrom, DateTime dateTo, bool loadOnlyActualPlan)
        {
            try
            {
                // Queries the given vessel's ID rather than the current ship. Returns null after a
                // shown error.
                List<UI_JobPlan> resultList = UI_JobPlan.GetMonitoringInfoForPeriod(vessel.ID, dateFrom, dateTo, loadOnlyActualPlan, Shared.Module.UserAccess.AvailableIDPartitions);
                return resultList;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Showother, ex); }
            return null;
        }

        /// <summary>
        /// Pads the period with leading and trailing days so the list starts on a Monday and ends
        /// on a Sunday, as a week grid needs. Example: DateFrom on a Wednesday gives an offset of
        /// -2, which adds the Monday and Tuesday before it. DateTo on a Friday gives 2, which adds
        /// Saturday and Sunday. Both DateFrom and DateTo must have values.
        /// </summary>
        public static List<UI_PlanForDay> GenerateDaysForCalendar(Period period)
        {
            List<UI_PlanForDay> result = new List<UI_PlanForDay>();


            int relativeOutsetStart = 0;
            // Monday falls through with an offset of 0, so no leading days are added.
            switch (period.DateFrom.Value.DayOfWeek)
            {
                case DayOfWeek.Tuesday: relativeOutsetStart = -1; break;
                case DayOfWeek.Wednesday: relativeOutsetStart = -2; break;
                case DayOfWeek.Thursday: relativeOutsetStart = -3; break;
                case DayOfWeek.Friday: relativeOutsetStart = -4; break;
                case DayOfWeek.Saturday: relativeOutsetStart = -5; break;
                case DayOfWeek.Sunday: relativeOutsetStart = -6; break;
            }
            for (int i = relativeOutsetStart; i < 0; i++)
            {
                result.Add(new UI_PlanForDay(period.DateFrom.Value.AddDays(i)));
            }

            result.AddRange(GenerateDays(period.DateFrom.Value, period.DateTo.Value));

            int relativeOutsetEnd = 0;
            // Sunday is absent from this switch, which leaves 0 trailing days.
            switch (period.DateTo.Value.DayOfWeek)
            {
                case DayOfWeek.Monday: relativeOutsetEnd = 6; break;
                case DayOfWeek.Tuesday: relativeOutsetEnd = 5; break;
                case DayOfWeek.Wednesday: relativeOutsetEnd = 4; break;
                case DayOfWeek.Thursday: relativeOutsetEnd = 3; break;
                case DayOfWeek.Friday: relativeOutsetEnd = 2; break;
                case DayOfWeek.Saturday: relativeOutsetEnd = 1; break;
            }
            for (int i = 1; i <= relativeOutsetEnd; i++)
            {
                result.Add(new UI_PlanForDay(period.DateTo.Value.AddDays(i)));
            }

            return result;
        }

        /// <summary>
        /// Fills the given day list for the period through GeneratePlanForPeriod, using the current
        /// ship and the filter flags. Cancellation is checked once, before the load, and a
        /// cancelled run sets e.Cancel and still returns true. Errors are only logged and give
        /// false.
        /// </summary>
        public static bool LoadPlanForPeriod(List<UI_PlanForDay> planForPeriodByWeek, Period period, bool loadOnlyActualPlan, UI_Item<UI_Rank> responsible, UI_Item<UI_JobType> jobType, UI_Item<UI_Partition> partition, DoWorkEventArgs e, BackgroundWorker _backgroundWorker)
        {
            try
            {
                // When _backgroundWorker is null, the cancellation check is skipped.
                if (_backgroundWorker != null && _backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return true;
                }
                planForPeriodByWeek = UI_PlanForDay.GeneratePlanForPeriod(planForPeriodByWeek, Shared.Module.CurrentShipId, period.DateFrom.Value, period.DateTo.Value, loadOnlyActualPlan, false, false, jobType.Type == UI_TypeItem.All, jobType.ItemObject, responsible.Type == UI_TypeItem.All, responsible.ItemObject, Shared.Module.UserAccess.AvailableIDPartitions, partition.Type == UI_TypeItem.All, partition.ItemObject, false);
                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in LoadPlanForPeriod");
            }
            return false;
        }

        /// <summary>
        /// Builds an inclusive day list. The do-while always adds dateFrom, so the list has at
        /// least one entry even when dateTo is earlier. Example: the 1st to the 3rd gives three
        /// days.
        /// </summary>
        private static List<UI_PlanForDay> GenerateDays(DateTime dateFrom, DateTime dateTo)
        {
            List<UI_PlanForDay> daysList = new List<UI_PlanForDay>();
            DateTime currDate = dateFrom;
            do
            {
                daysList.Add(new UI_PlanForDay(currDate));
                currDate = currDate.AddDays(1);
            } while (currDate <= dateTo);

            return daysList;
        }

        /// <summary>
        /// Errors are logged, not shown, and give null.
        /// </summary>
        public static UI_PlanForDay GetPlanForDayWithStatistic(DateTime day, bool loadOnlyActualPlan, UI_Item<UI_Rank> responsible, UI_Item<UI_JobType> jobType, UI_Item<UI_Partition> partition, bool loadStatistic, bool loadResponsiblePerson = false)
        {
            try
            {
                return UI_PlanForDay.GeneratePlanForDay(Shared.Module.CurrentShipId, day, loadOnlyActualPlan, jobType.Type == UI_TypeItem.All, jobType.ItemObject, responsible.Type == UI_TypeItem.All, responsible.ItemObject, Shared.Module.UserAccess.AvailableIDPartitions, partition.Type == UI_TypeItem.All, partition.ItemObject, loadStatistic, loadResponsiblePerson);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in GetPlanForDayWithStatistic");
            }
            return null;
        }

        /// <summary>
        /// Errors are shown and swallowed, so callers cannot tell from this call whether the
        /// statistics loaded.
        /// </summary>
        public static void LoadStatisticForPlanDay(UI_PlanForDay planDay, UI_Item<UI_Rank> responsible, UI_Item<UI_JobType> jobType, UI_Item<UI_Partition> partition)
        {
            try
            {
                planDay.LoadStatisticForExecutedPlan(Shared.Module.CurrentShipId, jobType.Type == UI_TypeItem.All, jobType.ItemObject, responsible.Type == UI_TypeItem.All, responsible.ItemObject, Shared.Module.UserAccess.AvailableIDPartitions, partition.Type == UI_TypeItem.All, partition.ItemObject);
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Showother, ex); }
        }

        /// <summary>
        /// Returns an empty list when there is no CheckStatusDate, but null after an error, so
        /// callers can tell the two cases apart.
        /// </summary>
        public static List<UI_PlanForJob> GetMissedPlan(UI_Item<UI_Rank> responsible, UI_Item<UI_JobType> jobType, UI_Item<UI_Partition> partition)
        {
            try
            {
                if (!Module.CheckStatusDate.HasValue)
                    return new List<UI_PlanForJob>();
                return UI_PlanForJob.GenerateMissedPlan(Shared.Module.CurrentShipId, jobType.Type == UI_TypeItem.All, jobType.ItemObject, responsible.Type == UI_TypeItem.All, responsible.ItemObject, Shared.Module.UserAccess.AvailableIDPartitions, partition.Type == UI_TypeItem.All, partition.ItemObject, Module.CheckStatusDate.Value);
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Error in GettMissedPlan");
            }
            return null;
        }

        /// <summary>
        /// Returns 0 both when no user access is set and when counting fails, so 0 does not prove
        /// that there are no missed items.
        /// </summary>
        public static int CountMissedPlan(Ship ship, DateTime checkdate)
        {
            if (Shared.Module.UserAccess == null)
                return 0;
            try
            {
                // used accessible partitions
                return PMS_JobPlan.CountMissedPlanItems(ship.ID, Shared.Module.UserAccess.AvailableIDPartitions, checkdate);
            }
            catch (Exception ex) { AppManager.WriteLog(ex, "Inner exeption: count of missed job plan items failed."); }

            return 0;
        }

        /// <summary>
        /// Returns true only when IsFirstActualItem reports the plan as the first actual item.
        /// Otherwise the user is shown the plan's date and the first actual date as short dates,
        /// and false is returned. Errors also give false.
        /// </summary>
        public static bool IsPlanItemFirstActual(PMS_JobPlan plan)
        {
            DateTime firstPlanDate;
            try
            {
                if (!plan.IsFirstActualItem(out firstPlanDate))
                {
                    MsgInformation.Show(string.Format(Properties.ResourcesMsg.mNotExecutePlanBecauseItNotFirst, new DateToShortDateStringConverter().Convert(plan.PlanDate,null,null,null), new DateToShortDateStringConverter().Convert(firstPlanDate,null,null,null)));
                    return false;
                }
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Showother, ex); }
            return false;
        }

        /// <summary>
        /// Passes false as the second argument of the data call. Returns null after a shown error,
        /// as GetFirstActualPlanForJobWithReserve below also does.
        /// </summary>
        public static List<UI_JobPlan> GetActualPlanForJobWithReserve(UI_Job job, bool loadResponsible = false)
        {
            try
            {
                return UI_JobPlan.GetAtualPlanForJobWithReserve(job, false, loadResponsible);
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Showother, ex); }
            return null;
        }

        public static UI_JobPlan GetFirstActualPlanForJobWithReserve(UI_Job job, bool loadResponsible = false)
        {
            try
            {
                return UI_JobPlan.GetFirstActualPlanForJobWithReserve(job, false, loadResponsible);
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Showother, ex); }
            return null;
        }

        /// <summary>
        /// Errors are shown and give null, which is the same result as having no record.
        /// </summary>
        public static DateTime? GetSmallestJobPlanDate(UI_Job job)
        {
            try
            {
                // LastHistoryRecord stays null after this load when the job has no history. The returned date is
                // the execute date of the last executed, restarted or postponed record, or null
                // when there is none.
                job.LoadLastHistoryRecord(true);
                if (job.LastHistoryRecord != null && job.LastHistoryRecord.RecordType == JobHistRecordType.Executed)
                    job.LoadLastExecutedOrRestartedHistoryRecord(true);
                return job.LastExecutedOrRestartedOrPosponedHistoryRecord == null ? null : (DateTime?)job.LastExecutedOrRestartedOrPosponedHistoryRecord.ExecuteDate;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Showother, ex); }
            return null;
        }

        /// <summary>
        /// Asks for confirmation first; declining returns false without touching any data. The plan
        /// is rebuilt from its Id before its result is set to NotExecuted.
        /// </summary>
        public static bool MarkNotExecutedJob(UI_JobPlan plan)
        {
            if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmMarkJobPlanAsNotExecute) != MessageBoxResult.Yes)
                return false;
            
            try
            {
                PMS_JobPlan planSource = ReLoadJobPlanItem(plan);
                planSource.SetResultState(JobPlanResult.NotExecuted);
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Save, ex); }
            return false;
        }

        /// <summary>
        /// AddComplex does the insert. Failures are shown with the Add error type and give false.
        /// </summary>
        public static bool PlanJob(PMS_JobPlan jobPlan)
        {
            try
            {
                jobPlan.AddComplex();
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Add, ex); }
            return false;
        }

        /// <summary>
        /// Generates plan dates after dateFrom up to dateTo, asks the user to confirm the count,
        /// then passes all the new plans to a single AddList call. Calendar periods step by their
        /// years, months and days. Counter periods step by a day interval taken from the period and
        /// its Value_Average.
        /// </summary>
        public static bool AutoPlanJobForPeriod(UI_Job job, NextExecutingInformationForJobPeriodViewModel period, Rank responsibleRank, DateTime dateFrom, DateTime dateTo, bool includeDateFrom)
        {
            List<DateTime> plannedDates;
            if (period.IsCalendarPeriod)
            {
                plannedDates = GeneratePlanDatesForPeriod(period.Period.CalendarPeriod, dateFrom, dateTo, includeDateFrom);
            }
            else
            {
                // The interval is the counter period divided by Value_Average, truncated. Example:
                // a period of 500 and an average of 24 give 20.83, so the interval is 20 days.
                // Values below 1 are raised to 1 so that the date loop always advances.
                int? intervalInDays = (int)(period.Period.Period.Value / period.Value_Average.Value);
                if (intervalInDays < 1) intervalInDays = 1;
                plannedDates = GeneratePlanDatesForPeriod(null, null, intervalInDays, dateFrom, dateTo, includeDateFrom);
            }

            // When there is nothing to plan, the user is told and false is returned before any
            // confirmation is asked.
            if (plannedDates.Count == 0)
            {
                MsgInformation.Show(Properties.ResourcesMsg.mAutoPlan_NoPlanItems);
                return false;
            }

            if (MsgConfirm.Show(string.Format(Properties.ResourcesMsg.mConfirmAutoPlanning, dateTo.ToShortDateString(), plannedDates.Count)) != MessageBoxResult.Yes)
                return false;

            // All plans are built in memory first and then handed to one AddList call.
            List<PMS_JobPlan> planToSave = new List<PMS_JobPlan>();
            foreach (DateTime planDate in plannedDates)
            {
                // A null responsibleRank gives plans with no rank.
                UI_JobPlan plan = CreateNewJobPlan(job, responsibleRank == null ? (int?)null : responsibleRank.Id, planDate);
                planToSave.Add(plan);
            }
            try
            {
                PMS_JobPlan.AddList(planToSave);
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Add, ex); }
            return false;
        }

        /// <summary>
        /// Unpacks the calendar period's years, months and days; calendarPeriod must not be null.
        /// </summary>
        private static List<DateTime> GeneratePlanDatesForPeriod(UI_JobDatePeriod calendarPeriod, DateTime dateFrom, DateTime dateTo, bool includeDateFrom)
        {
            int? y = calendarPeriod.Value_inYears;
            int? m = calendarPeriod.Value_inMonths;
            int? d = calendarPeriod.Value_inDays;

            return GeneratePlanDatesForPeriod(y, m, d, dateFrom, dateTo, includeDateFrom);
        }

        /// <summary>
        /// Steps from dateFrom by years, then months, then days, each step starting from the
        /// previous result, and collects every date that is not past dateTo. Example: 1 Mar to 31
        /// Mar with d = 10 gives 11, 21 and 31 Mar, plus 1 Mar when includeDateFrom is set. Each
        /// step must move the date forward, or the loop does not end.
        /// </summary>
        private static List<DateTime> GeneratePlanDatesForPeriod(int? y, int? m, int? d, DateTime dateFrom, DateTime dateTo, bool includeDateFrom)
        {
            List<DateTime> result = new List<DateTime>();
            DateTime currentDate = dateFrom;

            // dateFrom is not added when it equals dateTo, so a one-day range yields no dates.
            if (includeDateFrom && dateFrom != dateTo) result.Add(currentDate);

            while (currentDate.CompareTo(dateTo) <= 0)
            {
                if (y.HasValue)
                    currentDate = currentDate.AddYears(y.Value);
                // AddMonths clamps to the end of the month. A monthly series from 31 Jan therefore
                // goes to 28 or 29 Feb, then to 28 or 29 Mar, and keeps the shorter day from then
                // on.
                if (m.HasValue)
                    currentDate = currentDate.AddMonths(m.Value);
                if (d.HasValue)
                    currentDate = currentDate.AddDays(d.Value);

                if (currentDate.CompareTo(dateTo) > 0)
                {
                    break;
                }
                result.Add(currentDate);
            }

            return result;
        }

        /// <summary>
        /// Day-only periods are counted by dividing the span by the day step and truncating. Other
        /// periods are counted by generating the dates without dateFrom. Example: 30 days with a
        /// 7-day step gives 4, matching the 7th, 14th, 21st and 28th days that the generator would
        /// yield.
        /// </summary>
        public static int GetNumberOfJobForPeriod(UI_JobDatePeriod calendarPeriod, DateTime dateFrom, DateTime dateTo)
        {
            if (calendarPeriod.Value_inDays.HasValue && !calendarPeriod.Value_inMonths.HasValue && !calendarPeriod.Value_inYears.HasValue)
                return (int)((dateTo - dateFrom).TotalDays / calendarPeriod.Value_inDays.Value);
            return GeneratePlanDatesForPeriod(calendarPeriod, dateFrom, dateTo, false).Count();
        }

        /// <summary>
        /// Raises the step to at least 1 day, as AutoPlanJobForPeriod does, then truncates the span
        /// divided by it. Example: 30 days with a step of 0 gives 30.
        /// </summary>
        public static int GetNumberOfJobForPeriod(int periodInDays, DateTime dateFrom, DateTime dateTo)
        {
            if (periodInDays < 1) periodInDays = 1;
            return (int)((dateTo - dateFrom).TotalDays / periodInDays);
        }

        /// <summary>
        /// Change info is updated before the save and outside the try. A true result means Save
        /// raised no exception, while WasSaved carries Save's own result and stays false after an
        /// error.
        /// </summary>
        public static bool SaveJobPlanItem(PMS_JobPlan jobPlan, out bool WasSaved)
        {
            WasSaved = false;
            PMSModuleManager.UpdateChangeInfo(jobPlan, true);
            try
            {
                WasSaved = jobPlan.Save();
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Save, ex); }
            return false;
        }

        /// <summary>
        /// After confirmation, the plan is reloaded by its Id. A plan that WasEntityEverExported
        /// reports as exported is kept and set to Deleted; any other plan is deleted outright.
        /// </summary>
        public static bool DeleteJobPlanItem(PMS_JobPlan jobPlan)
        {
            if (MsgConfirm.Show(Properties.ResourcesMsg.mConfirmDelJobPlanItem) != MessageBoxResult.Yes)
                return false;

            try
            {
                PMS_JobPlan planToDelete = new PMS_JobPlan(jobPlan.Id);
                if (PMSModuleManager.WasEntityEverExported(planToDelete))
                    planToDelete.SetResultState(JobPlanResult.Deleted);
                else
                    planToDelete.Delete();
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex) { ex.Show(); }
            catch (Exception ex) { new UserMsg().Show(MsgError.BaseType.Del, ex); }
            return false;
        }

        /// <summary>
        /// Limits a date picker to dates on or after lastLogDate and, when limitTodayDate is set,
        /// on or before today. If limitTodayDate is set and lastLogDate is already after today, a
        /// message is shown, the picker is left unchanged and false is returned. Example: with the
        /// last log on the 10th and today the 15th, the 10th to the 15th stay selectable.
        /// </summary>
        public static bool SetAvailabilePeriodToDatePickerForEnterLogDate(ref DatePicker datePicker, DateTime? lastLogDate, bool limitTodayDate)
        {
            // A null lastLogDate makes the lifted comparison false, so it never blocks the picker
            // here.
            if(limitTodayDate && lastLogDate > DateTime.Now.Date)
            {
                MsgInformation.Show(Resources.Properties.Resources.mActionNotAvailable);
                return false;
            }

            // Old blackout ranges are cleared first so that repeated calls do not pile up.
            datePicker.BlackoutDates.Clear();
            if (limitTodayDate)
                datePicker.BlackoutDates.Add(new CalendarDateRange { Start = DateTime.Now.Date.AddDays(1).Date });
            if (lastLogDate != null)
                datePicker.BlackoutDates.Add(new CalendarDateRange { End = lastLogDate.Value.AddDays(-1) });

            return true;
        }
    }
}
