/*
 * Wraps the PMS data layer for job history records. It loads history for one job or for the
 * current ship over a period, loads a record's counters, spare consumption and attached files, and
 * performs the restart, stop, postpone and execute operations. Restart, postpone and execute each
 * pair a Prepare method with a perform method. The Prepare method loads periods and last records
 * onto the job and builds a new unsaved record with one counter entry per job period. The perform
 * method checks job plans, asks for confirmation before plans are handed over for deletion, calls
 * the matching PMS_Job method and then writes counter log entries. Most failures are shown to the
 * user and reported as false or null, while the ship-level loader returns its exception through an
 * out parameter.
 */
using BaseLib;
using BaseLib.AdditionalTypes;
using DBServices.PMS;
using DBServices.PMS.Requisition;
using DBServices.UsualEntity;
using PMSModule.UI;
using PMSModule.UI.Job;
using UI_JobHistoryRecord = PMSModule.UI.Job.UI_JobHistoryRecord;
using PMSModule.UI.Requisition;
using PMSModule.UIEntities;
using Resources;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UIMessager.Services;
using UIMessager.Services.Message;
using ViewModelBaseSolutions.UIEntityHelper;

namespace PMSModule.ViewModels.Services.Jobs
{
    /// <summary>
    /// Has no fields, so one instance can serve any job; state comes only from arguments and static
    /// module state such as Module.CurrentShipId, Module.CheckStatusDate and
    /// AppManager.CurrentUser.
    /// </summary>
    internal class JobHistoryRecordService
    {
        /// <summary>
        /// Only builds the record in memory; ExecuteDate starts as today at midnight, and
        /// PrepareJobHistoryRecordForExecute may later replace it with a plan date.
        /// </summary>
        public UI_JobHistoryRecord CreateNewJobHistoryRecord(UI_Job job, JobHistRecordType type)
        {
            UI_JobHistoryRecord res = new UI_JobHistoryRecord
            {
                Job = job,
                RecordType = type,
                ExecuteDate = DateTime.Today.Date,
            };

            return res;
        }
        /// <summary>
        /// period.DateFrom and period.DateTo must both have values; a missing one makes .Value
        /// throw, which the general catch shows. Any failure returns null rather than an empty
        /// list, so callers must check for null.
        /// </summary>
        public List<UI_JobHistoryRecord> GetHistoryForJobForPeriod(UI_Job job, Period period, bool calcStatus)
        {
            List<UI_JobHistoryRecord> jobHistoryRecords = new List<UI_JobHistoryRecord>();
            try
            {
                // The status is recalculated before reading, so the records read back already
                // carry the recalculated state.
                if (calcStatus)
                    PMS_JobHistoryRecord.CalculateStatus(job, period.DateFrom.Value, period.DateTo.Value);
                foreach (var item in PMS_JobHistoryRecord.GetHistoryForJobByPeriod(job, period.DateFrom.Value, period.DateTo.Value))
                    jobHistoryRecords.Add(new UI_JobHistoryRecord(item));
                return jobHistoryRecords;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return null;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Default, ex, true);
                return null;
            }
        }
        /// <summary>
        /// Never shows a message itself. On success exeptionAsResult is null; on failure it holds
        /// the exception, and the returned list still holds whatever records were converted before
        /// the failure.
        /// </summary>
        public List<UI_JobHistoryRecord> GetJobHistoryForShipByPeriod(Period period, bool calcStatus, out Exception exeptionAsResult)
        {
            List<UI_JobHistoryRecord> jobHistoryRecords = new List<UI_JobHistoryRecord>();
            try
            {
                if (calcStatus)
                    PMS_JobHistoryRecord.CalculateStatus(Module.CurrentShipId, period.DateFrom.Value, period.DateTo.Value);
                // The query is limited to the current ship and to the partitions in
                // Module.UserAccess.AvailableIDPartitions.
                List<PMS_JobHistoryRecord> jobHistoryRecords_DBServ = PMS_JobHistoryRecord.GetHistoryForShipByPeriodAndFilters(Module.CurrentShipId, period.DateFrom.Value, period.DateTo.Value, Module.UserAccess.AvailableIDPartitions);
                foreach (var item in jobHistoryRecords_DBServ)
                    jobHistoryRecords.Add(new UI_JobHistoryRecord(item));
                exeptionAsResult = null;
            }
            catch (Exception ex)
            {
                exeptionAsResult = ex;
            }
            return jobHistoryRecords;
        }
        /// <summary>
        /// Returns true when the record loaded its change info; otherwise the error has already
        /// been shown and false is returned.
        /// </summary>
        public bool LoadChangeInfo(UI_JobHistoryRecord record)
        {
            try
            {
                record.LoadChangeInfo();
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Default, ex, true);
                return false;
            }
        }
        /// <summary>
        /// Stopped records return true without loading anything. For other types the data-layer
        /// result replaces JobHistoryCounterRecords, converted one-to-one into UI entities.
        /// </summary>
        public bool LoadCountersValuesForJobHistoryRecord(UI_JobHistoryRecord histRecord)
        {
            if (histRecord.RecordType == JobHistRecordType.Stopped)
                return true;
            try
            {
                var result = PMS_JobHistoryCounterRecord.GetForJobHistoryRecord(histRecord.GetEntity(), true, true);
                histRecord.JobHistoryCounterRecords = UIEntityListConvertor.Convert<PMS_JobHistoryCounterRecord, UI_JobHistoryCounterRecord>(result.ToList());
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Default, ex, true);
                return false;
            }
        }
        /// <summary>
        /// Only Executed records have spare consumption. Other types return true and leave
        /// StoreInventoryRecords as it was.
        /// </summary>
        public bool LoadSparesConsumptionForJobHistoryRecord(UI_JobHistoryRecord histRecord)
        {
            if (histRecord.RecordType != JobHistRecordType.Executed)
                return true;
            try
            {
                histRecord.StoreInventoryRecords = PMS_StoreInventoryRecord.GetForJobHistoryRecord(histRecord.GetEntity()).ToList();
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Default, ex, true);
                return false;
            }
        }
        /// <summary>
        /// Only Executed records are queried for files. OfType keeps just PMS_FileInfoManagedByShip
        /// items, so entries of any other type are dropped from AttachedFiles.
        /// </summary>
        public bool LoadFilesAttachedToJobHistoryRecord(UI_JobHistoryRecord histRecord)
        {
            if (histRecord.RecordType != JobHistRecordType.Executed)
                return true;
            try
            {
                histRecord.AttachedFiles = (PMS_JobHistoryRecord_File.GetAllForJobHistoryRecord(histRecord.GetEntity())).OfType<DBServices.PMS_FileInfoManagedByShip>().ToList();
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Default, ex, true);
                return false;
            }
        }
        /// <summary>
        /// Shared loader for the three Prepare methods: restart passes (false, false), postpone
        /// passes (true, false) and execute passes (true, true). Returns false after showing the
        /// error, and the caller then returns null.
        /// </summary>
        private bool LoadJobAdditionalInfoForPerformance(UI_Job job, bool loadLastHistoryRecord, bool loadLastExecutedOrRestartedHistoryRecord)
        {
            try
            {
                job.LoadPeriods(true, false);
                if (loadLastHistoryRecord)
                {
                    job.LoadLastHistoryRecord(true);
                    // The last executed or restarted record is fetched only when the latest record
                    // is a postponement, because that record alone does not give the last real
                    // execution.
                    if (loadLastExecutedOrRestartedHistoryRecord && job.LastHistoryRecord != null && job.LastHistoryRecord.RecordType == JobHistRecordType.Postponed)
                        job.LoadLastExecutedOrRestartedHistoryRecord(true);
                }
                // Only counter-based periods without IsCounterMaket get their counter's
                // LastLogRecord loaded. GenerateJobHistoryCounterRecordList and
                // PrepareJobHistoryRecordForRestart read that value afterwards.
                foreach (UI_JobPeriod item in job.PeriodList.Where(p => !p.IsCalendarPeriod && !p.IsCounterMaket))
                    item.RefObject_Counter.Counter.LoadLastLogRecord();
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Default, ex, true);
                return false;
            }
        }
        /// <summary>
        /// Replaces any existing list with one entry per job period, in PeriodList order. Calendar
        /// periods copy their years/months/days; counter periods copy counter type, counter and
        /// period length. OnEnter fills the date with today or the counter with its last logged
        /// value. OnPlan derives planned values from the job's last history record.
        /// </summary>
        private void GenerateJobHistoryCounterRecordList(
            UI_Job job, UI_JobHistoryRecord histRecord, bool generateValues_OnPlan, bool generateValues_OnEnter)
        {
            histRecord.JobHistoryCounterRecords = new List<UI_JobHistoryCounterRecord>();
            foreach (UI_JobPeriod jobPeriodItem in job.PeriodList)
            {
                UI_JobHistoryCounterRecord jobHistCounterRecordItem = new UI_JobHistoryCounterRecord();
                if (jobPeriodItem.IsCalendarPeriod)
                {
                    jobHistCounterRecordItem.CalendarPeriod.SetDateValues(
                        jobPeriodItem.CalendarPeriod.Value_inYears,
                        jobPeriodItem.CalendarPeriod.Value_inMonths,
                        jobPeriodItem.CalendarPeriod.Value_inDays);
                    if (generateValues_OnEnter)
                        jobHistCounterRecordItem.DateValue_OnEnter = DateTime.Today;                       
                }
                else
                {
                    jobHistCounterRecordItem.CounterType = jobPeriodItem.RefObject_Counter.CounterType;
                    jobHistCounterRecordItem.Counter = jobPeriodItem.RefObject_Counter.Counter;
                    jobHistCounterRecordItem.Period = jobPeriodItem.Period;
                    // Falls back to 0 when the period has no counter id or the counter has no log
                    // record yet. For example, a new counter with no readings gives
                    // CounterValue_OnEnter = 0.
                    if (generateValues_OnEnter)
                        jobHistCounterRecordItem.CounterValue_OnEnter = 
                            jobPeriodItem.RefObject_Counter.IdCounter.HasValue && jobPeriodItem.RefObject_Counter.Counter.LastLogRecord != null ?
                            jobPeriodItem.RefObject_Counter.Counter.LastLogRecord.Value : 0;
                }
                // Restart passes false here, so restart entries get no planned values; postpone
                // and execute compute them from job.LastHistoryRecord.
                if (generateValues_OnPlan)
                    CalcNextPlanValue(job.LastHistoryRecord, jobHistCounterRecordItem);
                histRecord.JobHistoryCounterRecords.Add(jobHistCounterRecordItem);
            }
        }
        /// <summary>
        /// The four counts are zeroed before the try block, so a failed call returns false with all
        /// counts 0. DateFrom and DateTo must have values, and the current user's id is passed to
        /// the query.
        /// </summary>
        public bool CountStatisticForShipByPeriod(Ship ship, DateTime? DateFrom, DateTime? DateTo,
            out int count_IsNotOnTime_Critical, out int count_All_Critical, out int count_IsNotOnTime_NotCritical, out int count_All_NotCritical)
        {
            count_IsNotOnTime_Critical = 0;
            count_All_Critical = 0;
            count_IsNotOnTime_NotCritical = 0;
            count_All_NotCritical = 0;
            try
            {
                PMS_JobHistoryRecord.CountStatisticForShipByPeriod(ship.ID, DateFrom.Value, DateTo.Value, AppManager.CurrentUser.Id,
                    out count_IsNotOnTime_Critical, out count_All_Critical, out count_IsNotOnTime_NotCritical, out count_All_NotCritical);
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Default, ex, true);
                return false;
            }
        }
        #region Restart jobs
        /// <summary>
        /// Unlike postpone and execute, no planned or on-enter values are generated. Instead the
        /// actual values are filled in directly. Returns null when loading the job data failed.
        /// </summary>
        public UI_JobHistoryRecord PrepareJobHistoryRecordForRestart(UI_Job job)
        {
            if (!this.LoadJobAdditionalInfoForPerformance(job, false, false))
                return null;
            UI_JobHistoryRecord newJobHistRecord = this.CreateNewJobHistoryRecord(job, JobHistRecordType.Restart);
            // Links the new record to the postponement it replaces when the job's latest record is
            // a postponement; postpone and execute apply the same rule.
            if (job.LastHistoryRecord != null && job.LastHistoryRecord.RecordType == JobHistRecordType.Postponed)
                newJobHistRecord.IdJobHistoryRecordPreviousPostponed = job.LastHistoryRecord.Id;
            this.GenerateJobHistoryCounterRecordList(job, newJobHistRecord, false, false);

            // Calendar entries take the restart date (today). Counter entries take the counter's
            // last logged value when one exists; otherwise CounterValue stays unset, and
            // UpdateValueOfCounters then skips them.
            foreach (var item in newJobHistRecord.JobHistoryCounterRecords)
            {
                if (item.IsCalendarPeriod)
                    item.DateValue = newJobHistRecord.ExecuteDate;
                else
                    if (item.IdCounter.HasValue && item.Counter.LastLogRecord != null)
                    item.CounterValue = item.Counter.LastLogRecord.Value;
            }
            return newJobHistRecord;
        }

        /// <summary>
        /// Both plan checks apply only to a started job and use jobHistRecord.ExecuteDate as the
        /// date argument. wasCounterValueUpdate is true when at least one new counter log was
        /// added. An exception from the counter update is reported like any other, with false
        /// returned, although PMS_Job.Restart has already run by then.
        /// </summary>
        public bool RestartJob(UI_Job job, UI_JobHistoryRecord jobHistRecord, out bool wasCounterValueUpdate)
        {
            wasCounterValueUpdate = false;

            try
            {
                //Проверка Заявок
                if(job.IsStarted && PMS_JobPlan.HasActualForJobAndRelatedToRequisitions(job, jobHistRecord.ExecuteDate, isInApplication: true))
                {
                    // This is a hard stop: the user is told the restart is blocked for that date
                    // and cannot override it.
                    UIMessager.Services.Message.MsgInformation.Show(string.Format(PMSModule.Properties.ResourcesMsg.mNotRestartJobHasJobRequisition, new Converters.ToStringFormat.DateToShortDateStringConverter().Convert(jobHistRecord.ExecuteDate, null, null, null)));
                    return false;
                }

                List<PMS_JobPlan> taskList = null;
                if (job.IsStarted && PMS_JobPlan.HasActualForJob(job, jobHistRecord.ExecuteDate))
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(string.Format(
                        PMSModule.Properties.ResourcesMsg.mConfirmRestartJobWithDeletingPlan, new Converters.ToStringFormat.DateToShortDateStringConverter().Convert(jobHistRecord.ExecuteDate, null, null, null))) != System.Windows.MessageBoxResult.Yes)
                        return false;
                    // These plans are handed to PMS_Job.Restart; taskList stays null when no
                    // confirmation was needed.
                    taskList = PMS_JobPlan.GetActualForJob(job, jobHistRecord.ExecuteDate, true, false).ToList();
                }
                PMS_Job.Restart(job, jobHistRecord.GetEntity(), taskList);
                wasCounterValueUpdate = this.UpdateValueOfCounters(jobHistRecord);
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Save, ex, true);
                return false;
            }
        }
        #endregion
        #region Stop jobs
        /// <summary>
        /// Any actual plan tied to a requisition blocks the stop, whatever its date, since null is
        /// passed as the date. The new Stopped record carries no counter entries.
        /// </summary>
        public bool StopJob(UI_Job job, bool needConfirmMsgShow = true)
        {
            try
            {
                //Проверка Заявок
                if (PMS_JobPlan.HasActualForJobAndRelatedToRequisitions(job, null, isInApplication: true))
                {
                    UIMessager.Services.Message.MsgInformation.Show(PMSModule.Properties.ResourcesMsg.mNotStopJobHasJobRequisition);
                    return false;
                }

                UI_JobHistoryRecord newJobHistRecord = this.CreateNewJobHistoryRecord(job, JobHistRecordType.Stopped);
                List<PMS_JobPlan> taskList = null;
                // IsPlanExisted is computed lazily; the .Value read on the next line relies on
                // DefineActualPlan having set it.
                if (!job.IsPlanExisted.HasValue)
                    job.DefineActualPlan();
                // When plans exist, confirmation is always asked, whatever needConfirmMsgShow
                // says, because those plans will be passed to PMS_Job.Stop for deletion.
                if (job.IsPlanExisted.Value)
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(
                        PMSModule.Properties.ResourcesMsg.mConfirmStopJobWithDeletinglPlan) != System.Windows.MessageBoxResult.Yes)
                        return false;
                    taskList = PMS_JobPlan.GetActualForJob(job, null, true, false).ToList();
                }
                else
                {
                    // needConfirmMsgShow only suppresses the plain stop confirmation used when
                    // there is no plan to delete.
                    if (needConfirmMsgShow)
                        if (UIMessager.Services.Message.MsgConfirm.Show(
                            PMSModule.Properties.ResourcesMsg.mConfirmStopJob) != System.Windows.MessageBoxResult.Yes)
                            return false;
                }
                PMS_Job.Stop(job, newJobHistRecord.GetEntity(), taskList);
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Save, ex, true);
                return false;
            }
        }
        #endregion
        #region Postpone jobs
        /// <summary>
        /// Loads the latest history record, so planned values can be derived from it, and fills
        /// both planned and on-enter values. Returns null when loading failed.
        /// </summary>
        public UI_JobHistoryRecord PrepareJobHistoryRecordForPostpone(UI_Job job)
        {
            if (!this.LoadJobAdditionalInfoForPerformance(job, true, false))
                return null;
            UI_JobHistoryRecord newJobHistRecord = this.CreateNewJobHistoryRecord(job, JobHistRecordType.Postponed);
            if (job.LastHistoryRecord != null && job.LastHistoryRecord.RecordType == JobHistRecordType.Postponed)
                newJobHistRecord.IdJobHistoryRecordPreviousPostponed = job.LastHistoryRecord.Id;
            this.GenerateJobHistoryCounterRecordList(job, newJobHistRecord, true, true);
            return newJobHistRecord;
        }
        /// <summary>
        /// All plan queries use the day after createPostponePlanTo as their date argument; for
        /// example, postponing to 10 March queries with 11 March. When no confirmation is needed,
        /// taskList stays null.
        /// </summary>
        public bool PostponeJob(UI_Job job, UI_JobHistoryRecord jobHistRecord, DateTime createPostponePlanTo)
        {
            try
            {
                //Проверка Заявок
                List<PMS_JobPlan> taskList = null;
                // Unlike restart and stop, requisition-linked plans here only need confirmation
                // rather than blocking, because isInApplication is false.
                if (PMS_JobPlan.HasActualForJobAndRelatedToRequisitions(job, createPostponePlanTo.AddDays(1), isInApplication: false))
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(string.Format(
                        PMSModule.Properties.ResourcesMsg.mConfirmPosponeJobWithDeletingPlan, new Converters.ToStringFormat.DateToShortDateStringConverter().Convert(createPostponePlanTo, null, null, null))) != System.Windows.MessageBoxResult.Yes)
                        return false;
                    taskList = PMS_JobPlan.GetActualForJob(job, createPostponePlanTo.AddDays(1), true, false, false).ToList();
                }

                // The final true argument differs from the taskList query above; this list decides
                // whether a new plan is needed.
                List<PMS_JobPlan> allPlansAfterPostpone = PMS_JobPlan.GetActualForJob(job, createPostponePlanTo.AddDays(1), true, false, true).ToList();
                PMS_JobPlan newPlan = null;
                List<PMS_JobPlan> alreadyExecutedPlanList = null;

                // With no matching plan, a new plan is created for createPostponePlanTo, carrying
                // the responsible's rank or no rank. Otherwise newPlan stays null, and the plans
                // dated before createPostponePlanTo are passed on as alreadyExecutedPlanList.
                if (allPlansAfterPostpone.Count() == 0)
                {
                    newPlan =
                        jobHistRecord.Responsible == null ? 
                        JobPlanHistoryManager.CreateNewJobPlan(job, null, createPostponePlanTo):
                        JobPlanHistoryManager.CreateNewJobPlan(job, jobHistRecord.Responsible.IdRank, createPostponePlanTo);
                }
                else
                {
                    //if plan allready exists and has date before postpone - set it result in postpone
                    alreadyExecutedPlanList = allPlansAfterPostpone.Where(i => i.PlanDate < createPostponePlanTo).ToList();
                }

                // Only one of newPlan and alreadyExecutedPlanList is non-null, depending on the
                // branch taken above.
                PMS_Job.Pospone(jobHistRecord.GetEntity(), newPlan, taskList, alreadyExecutedPlanList, createPostponePlanTo);
                return true;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Save, ex, true);
                return false;
            }
        }
        #endregion
        #region Execute jobs
        /// <summary>
        /// Loads the latest record and, after a postponement, the last executed or restarted
        /// record. Returns null when loading failed. When a plan is given,
        /// job.LastExecutedOrRestartedOrPosponedHistoryRecord must be non-null, because its
        /// ExecuteDate is read.
        /// </summary>
        public UI_JobHistoryRecord PrepareJobHistoryRecordForExecute(UI_Job job, UI_JobPlan plan = null)
        {
            if (!this.LoadJobAdditionalInfoForPerformance(job, true, true))
                return null;

            UI_JobHistoryRecord newJobHistRecord = this.CreateNewJobHistoryRecord(job, JobHistRecordType.Executed);
            if(plan != null)
            {
                newJobHistRecord.JobPlan = plan;
                // The plan date replaces today only when it is no earlier than the last execution
                // and not in the future. For example, last 1 March, plan 5 March, today 10 March
                // gives ExecuteDate 5 March; a plan dated 12 March leaves 10 March. The inner
                // check repeats the outer one, so the plan date is always the value chosen.
                if (plan.PlanDate.CompareTo(job.LastExecutedOrRestartedOrPosponedHistoryRecord.ExecuteDate) >= 0 && plan.PlanDate.CompareTo(DateTime.Today) <= 0)
                    newJobHistRecord.ExecuteDate = plan.PlanDate.CompareTo(DateTime.Today) <= 0 ? 
                        plan.PlanDate : DateTime.Today;
            }

            if (job.LastHistoryRecord != null && job.LastHistoryRecord.RecordType == JobHistRecordType.Postponed)
                newJobHistRecord.IdJobHistoryRecordPreviousPostponed = job.LastHistoryRecord.Id;
            this.GenerateJobHistoryCounterRecordList(job, newJobHistRecord, true, true);
            
            return newJobHistRecord;
        }
        /// <summary>
        /// Returns PMS_Job.Execute's own result. Counter logs are written afterwards whether that
        /// result is true or false. impossibilitySpareConsumption comes from the data layer and
        /// stays false when an exception is thrown.
        /// </summary>
        public bool ExecuteJob(UI_JobHistoryRecord jobHistRecord, UI_JobPlan plan, out bool impossibilitySpareConsumption, out bool wasCounterValueUpdate, UI_JobOrderItem JobOrderItem = null)
        {
            wasCounterValueUpdate = false;

            if(plan == null)
            {
                // Without a plan, an ad-hoc plan is built that is already marked Executed on the
                // record's date, with the responsible's rank or no rank.
                plan = new UI_JobPlan()
                {
                    IdJob = jobHistRecord.Job.Id,
                    IdRank = jobHistRecord.Responsible != null ? jobHistRecord.Responsible.IdRank : default(int?),
                    PlanDate = jobHistRecord.ExecuteDate,
                    Result = JobPlanResult.Executed
                };
                PMSModuleManager.SetChangeInfoForNewEntity(plan);
            }

            impossibilitySpareConsumption = false;
            // Must run before the save so that IsNotOnTime_Do is stored with the record.
            this.DefineJobHistRecordIsOnTimeOrNotDone(jobHistRecord);
            try
            {
                bool res = PMS_Job.Execute(jobHistRecord.GetEntity(), plan, out impossibilitySpareConsumption, 
                    JobOrderItem != null ? JobOrderItem.GetEntity() : null);
                wasCounterValueUpdate = this.UpdateValueOfCounters(jobHistRecord);
                
                return res;
            }
            catch (UIMessager.Services.UserMsgManager.UserMsgException ex)
            {
                ex.Show();
                return false;
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.Save, ex, true);
                return false;
            }
        }
        #endregion

        #region Help methods for Restart, Postpone and Execute operations
        /// <summary>
        /// Writes a counter log entry for each counter-based entry that has both a counter id and a
        /// CounterValue. Returns true when at least one entry was added.
        /// </summary>
        private bool UpdateValueOfCounters(UI_JobHistoryRecord jobHistoryRecord)
        {
            bool wasUpdate = false;
            foreach (var item in jobHistoryRecord.JobHistoryCounterRecords)
            {
                if(!item.IsCalendarPeriod && item.IdCounter.HasValue && item.CounterValue != null)
                {
                    // The counter is reloaded by id, so the comparison uses its stored last log
                    // rather than the copy loaded during Prepare.
                    PMS_Counter counterItem = new PMS_Counter(item.IdCounter.Value);
                    if(counterItem.LastLogRecord != null)
                    {
                        // Only a reading that is not older than the last readout and strictly
                        // higher is logged. For example, with a last log of 1200 on 1 May, a value
                        // of 1250 on 3 May is added, while 1200, or any value dated 30 April, is
                        // ignored.
                        if (jobHistoryRecord.ExecuteDate >= counterItem.LastLogRecord.ReadoutDate && item.CounterValue > counterItem.LastLogRecord.Value)
                        {
                            PMS_CounterLogRecord newCounterLog = new PMS_CounterLogRecord()
                            {
                                IdCounter = counterItem.Id,
                                ReadoutDate = jobHistoryRecord.ExecuteDate,
                                LastLogRecord = counterItem.LastLogRecord,
                                Value = item.CounterValue.Value,
                                IsReset = false,
                                Counter = counterItem
                            };
                            newCounterLog.AddComplex();
                            wasUpdate = true;
                        }
                    }
                    else
                    {
                        // A counter with no log yet accepts any value on the execute date as its
                        // first reading.
                        PMS_CounterLogRecord newCounterLog = new PMS_CounterLogRecord()
                        {
                            IdCounter = counterItem.Id,
                            ReadoutDate = jobHistoryRecord.ExecuteDate,
                            LastLogRecord = null,
                            Value = item.CounterValue.Value,
                            IsReset = false,
                            Counter = counterItem
                        };
                        newCounterLog.AddComplex();
                        wasUpdate = true;
                    }                                                           
                }
            }
            return wasUpdate;
        }
        /// <summary>
        /// Leaves the planned values null when there is no previous record or the previous one was
        /// a stop, so a stop restarts planning from scratch.
        /// </summary>
        private void CalcNextPlanValue(PMS_JobHistoryRecord last_HistRecord, UI_JobHistoryCounterRecord resultCounterRecord)
        {
            if (last_HistRecord == null || last_HistRecord.RecordType == JobHistRecordType.Stopped)
                return;
            if (resultCounterRecord.IsCalendarPeriod)
            {
                // Only the first calendar entry of the previous record is used. Counter entries
                // are matched by IdCounterType, and resultCounterRecord.Period must have a value.
                PMS_JobHistoryCounterRecord last_DateCountRecord = last_HistRecord.HistoryCounterRecords.Where(i => i.IsCalendarPeriod).FirstOrDefault();
                resultCounterRecord.DateValue_Plan = CalcNextPlanDateValue(last_DateCountRecord, resultCounterRecord.CalendarPeriod);
            }
            else
            {
                PMS_JobHistoryCounterRecord last_CountCountRecord =
                    last_HistRecord.HistoryCounterRecords.Where(i => i.IdCounterType == resultCounterRecord.IdCounterType).FirstOrDefault();
                resultCounterRecord.CounterValue_Plan = CalcNextPlanCounterValue(last_CountCountRecord, resultCounterRecord.Period.Value);
            }
        }
        /// <summary>
        /// A postponed-to date takes priority over the regular interval. Otherwise the next date is
        /// computed from the last DateValue and the period. Returns null when neither is set.
        /// </summary>
        internal DateTime? CalcNextPlanDateValue(PMS_JobHistoryCounterRecord last_HistCounterRecord, UI_JobDatePeriod period)
        {
            if (last_HistCounterRecord == null)
                return null;
            if (last_HistCounterRecord.DateValue_PostponedTo != null)
                return last_HistCounterRecord.DateValue_PostponedTo;
            if (last_HistCounterRecord.DateValue != null)
                return PMS_JobHistoryCounterRecord.CalculateNextDate(last_HistCounterRecord.DateValue.Value, period.GetPMS_JobDatePeriod());
            return null;
        }
        /// <summary>
        /// For example, a last value of 1000 with period 250 gives 1250, but a
        /// CounterValue_PostponedTo of 1100 gives 1100 instead.
        /// </summary>
        internal decimal? CalcNextPlanCounterValue(PMS_JobHistoryCounterRecord last_HistCounterRecord, decimal period)
        {
            if (last_HistCounterRecord == null)
                return null;
            if (last_HistCounterRecord.CounterValue_PostponedTo != null)
                return last_HistCounterRecord.CounterValue_PostponedTo;
            if (last_HistCounterRecord.CounterValue != null)
                return last_HistCounterRecord.CounterValue + period;
            return null;
        }
        /// <summary>
        /// Estimates the date a counter reaches nextCounterValue, counting from
        /// Module.CheckStatusDate or else today. DateTime.MaxValue.Date means no reachable date
        /// could be computed.
        /// </summary>
        internal DateTime? CalcNextPlanDateValue(decimal lastExecutedCounterValue, DateTime lastExecutedDate, decimal currentValue, decimal nextCounterValue, decimal avarageValuePerDay_FromUser)
        {
            DateTime desiredDate = Module.CheckStatusDate ?? DateTime.Today;

            // A counter that is already due on the day of its last execution yields that day
            // without any rate estimate.
            if (currentValue >= nextCounterValue && desiredDate == lastExecutedDate)
                return desiredDate;

            // The rate is measured only when both the value and the date changed since the last
            // execution; otherwise the user's daily rate is used. For example, 1000 on 1 January
            // to 1300 on 31 January gives 300/30 = 10 per day.
            bool isCalculateValue_Automatic = lastExecutedCounterValue != currentValue && desiredDate != lastExecutedDate;
            decimal averageValue = isCalculateValue_Automatic ?
                (currentValue - lastExecutedCounterValue) / (desiredDate - lastExecutedDate).Days :
                avarageValuePerDay_FromUser;
            //если не рассчитали автоматически и ввели вручную
            int? tmpVal = GetRemainedDays(currentValue, nextCounterValue, averageValue);
            // If the measured rate gives no result, the user's rate is tried before giving up.
            if (tmpVal == null && isCalculateValue_Automatic)
                tmpVal = GetRemainedDays(currentValue, nextCounterValue, avarageValuePerDay_FromUser);
            if (tmpVal == null)
                return DateTime.MaxValue.Date;
            //% can throw System.OverflowException : Arithmetic operation resulted in an overflow.
            if (tmpVal > (DateTime.MaxValue.Date - desiredDate).Days)
                return DateTime.MaxValue.Date;

            // Continuing the example, a target of 1500 gives (1500 - 1300) / 10 = 20 days, so 20
            // February. An already passed target gives negative days, and so a date before
            // desiredDate.
            return desiredDate.AddDays((int)tmpVal);
        }
        /// <summary>
        /// Returns the whole number of days to reach nextCounterValue at averageValue per day, or
        /// null when the division fails or the result exceeds Int32.MaxValue.
        /// </summary>
        private static int? GetRemainedDays(decimal currentValue, decimal nextCounterValue, decimal averageValue)
        {
            decimal doubleResult;
            try
            {
                // A zero averageValue throws DivideByZeroException here, which the bare catch
                // turns into null.
                doubleResult = (nextCounterValue - currentValue) / averageValue;
            }
            catch
            {
                return null;// if overflow or divide by zero
            }
            if (doubleResult > Int32.MaxValue)
                return null;

            // The cast truncates toward zero, so 20.9 days becomes 20.
            int result = (int)doubleResult;
            return result;
        }
        /// <summary>
        /// Adds the configured input tolerance in days to the planned date; for example, a plan of
        /// 10 May with a tolerance of 5 gives 15 May. Returns null when either value is missing.
        /// </summary>
        internal DateTime? CalcForJobHistoryCounterRecord_OnEnterPlanDateValue(UI_JobHistoryCounterRecord record)
        {
            if(UI_JobStatisticSettingFactory.PeriodOfJobDataInputInDays != null && record.DateValue_Plan!=null)
                return record.DateValue_Plan.Value.AddDays(UI_JobStatisticSettingFactory.PeriodOfJobDataInputInDays.Value);
            return null;
        }
        /// <summary>
        /// The tolerance is a percentage of the period length; for example, a plan of 1250 with
        /// period 250 and 10 percent gives 1250 + 25 = 1275. Record.Period must have a value.
        /// </summary>
        internal decimal? CalcForJobHistoryCounterRecord_OnEnterPlanDecimalValue(UI_JobHistoryCounterRecord record)
        {
            if (UI_JobStatisticSettingFactory.PeriodOfJobDataInputInPercent != null && record.CounterValue_Plan != null)
            {
                decimal addVal = record.Period.Value * decimal.Divide(UI_JobStatisticSettingFactory.PeriodOfJobDataInputInPercent.Value, 100);
                return record.CounterValue_Plan.Value + addVal;
            }
            return null;
        }
        /// <summary>
        /// Applies only to Executed records. The record is late when any entry's actual value
        /// exceeds its planned value; an equal value counts as on time.
        /// </summary>
        private void DefineJobHistRecordIsOnTimeOrNotDone(UI_JobHistoryRecord histRecord)
        {
            if (histRecord.RecordType != JobHistRecordType.Executed)
                return;
            // Reset first so that a flag left from an earlier evaluation cannot survive; the loop
            // stops at the first late entry.
            histRecord.IsNotOnTime_Do = false;
            foreach (UI_JobHistoryCounterRecord item in histRecord.JobHistoryCounterRecords)
            {
                if (item.IsCalendarPeriod)
                {
                    // Entries missing either the actual or the planned value are ignored, so a
                    // record with no planned values is never marked late.
                    if (item.DateValue != null && item.DateValue_Plan != null)
                        if (DateTime.Compare(item.DateValue.Value, item.DateValue_Plan.Value) > 0)
                        {
                            histRecord.IsNotOnTime_Do = true;
                            break;
                        }
                }
                else
                {
                    if (item.CounterValue != null && item.CounterValue_Plan != null)
                        if (decimal.Compare(item.CounterValue.Value, item.CounterValue_Plan.Value) > 0)
                        {
                            histRecord.IsNotOnTime_Do = true;
                            break;
                        }
                }
            }
        }
        #endregion
    }
}
