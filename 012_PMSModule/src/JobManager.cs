/*
 * Wraps PMS job operations for the module's UI: loading and reloading jobs and template jobs,
 * querying them by ship, object, type, responsible rank and partition, and adding, saving,
 * deleting, copying and including jobs in templates. Most public methods run their data call
 * inside try/catch. One group shows a UserMsgException as is and any other exception as a typed
 * error message, then returns null or false; another group hands the exception back through an out
 * parameter so the caller decides when to show it. Destructive actions ask for confirmation first
 * and show a ProgressForm while working. Copy relies on GetObjectWhereIsRequiredToAddCounter
 * loading each target's counters before CreateJobCopy and CopyPeriod read them, and
 * GetAllPossibleJobPeriods builds the checkable period list, one entry per counter type plus one
 * calendar entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;

using UIMessager;
using UIMessager.Services.UserMsgManager;
using UIMessager.Services.Message;
using UIMessager.Forms;

using UI;
using BaseLib;
using DBServices;

using Shared;

using EQUIPAGEModule.UI;

using PMSModule.UIEntities;
using PMSModule.Properties;

using DBServices.UsualEntity;
using DBServices.PMS;



namespace PMSModule
{
    /// <summary>
    /// Static helpers with no mutable state of their own; the current ship, user partitions and
    /// status date come from Shared.Module, Module and AppManager.
    /// </summary>
    internal class JobManager
    {
        /// <summary>
        /// Marker compared with the Type of a UI_Item filter: when the item's Type cast to int
        /// equals -100, the matching "all" flag is passed to the query as true, and the item's
        /// ItemObject is still passed alongside it.
        /// </summary>
        private const int ShowAllId = -100;

        #region
        /// <summary>
        /// Reloads an interface job through UI_IJob_Manager and then loads its periods with both
        /// flags true. If Reload fails the result is null; if only LoadPeriods fails, the error is
        /// shown and the reloaded job is still returned without its periods.
        /// </summary>
        public static UI_IJob ReloadJob(UI_IJob jobSource)
        {
            UI_IJob job = null;

            try
            {
                job = UI_IJob_Manager.Reload(jobSource);
                job.LoadPeriods(true, true);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.GeneralError, ex);
            }

            return job;
        }

        /// <summary>
        /// Builds a fresh UI_Job from the source's Id and carries over the source's Object
        /// reference, so the owner object is not looked up again. Returns null after showing the
        /// error if construction fails.
        /// </summary>
        public static UI_Job ReloadJob(UI_Job jobSource)
        {
            UI_Job job = null;

            try
            {
                job = new UI_Job(jobSource.Id);
                job.Object = jobSource.Object;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.GeneralError, ex);
           }

            return job;
        }

        /// <summary>
        /// Loads periods with loadFullInfo as asked and false for the second flag, unlike
        /// ReloadJob, which passes true for both. Returns true on success and false after showing
        /// the error.
        /// </summary>
        public static bool LoadPeriodsForJob(UI_IJob job, bool loadFullInfo)
        {
            try
            {
                job.LoadPeriods(loadFullInfo, false);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.GeneralError, ex);
            }

            return false;
        }

        /// <summary>
        /// Clears the job's history info first and then recalculates its status at
        /// Module.CheckStatusDate, so the status reflects the reset info; swapping the two calls
        /// would compute status before the reset. False means an error was shown.
        /// </summary>
        public static bool ResetJobHistoryInfoAndReloadStatus(UI_Job job)
        {
            try
            {
                job.ResetHistoryInfo();
                job.CalculateStatus(Module.CheckStatusDate);
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.GeneralError, ex);
            }

            return false;
        }

        /// <summary>
        /// Returns the jobs of obj filtered by job type and responsible rank, with or without their
        /// periods; a filter whose Type is ShowAllId becomes its "all" flag. Returns null after
        /// showing the error, so callers must handle a null collection.
        /// </summary>
        public static ObservableCollection<UI_Job> GetJobsForObjectByTypeByResponsible
            (UI_Item<UI.Directories.UI_JobType> jobType,
            UI_Item<UI_Rank> responsible, PMS_Object obj, bool withPeriods)
        {
            try
            {
                return UI_Job.GetAllForObjectByTypeAndResponsible(obj,
                                (((int)jobType.Type == ShowAllId) ? true : false), jobType.ItemObject,
                                (((int)responsible.Type == ShowAllId) ? true : false), responsible.ItemObject, withPeriods);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.GeneralError, ex);
            }

            return null;
        }

        /// <summary>
        /// Asks for jobs of the current ship that need attention and have no plan. The query is
        /// limited to the partitions the user may access and filtered by partition, type and
        /// responsible rank, each of which ShowAllId switches off. Status is judged at
        /// Module.CheckStatusDate, and null is returned when the query fails.
        /// </summary>
        public static ObservableCollection<UI_Job> GetJobsForQuickPlanningForCurrentShipByTypeByResponsible
            (UI_Item<UI.Directories.UI_JobType> jobType,
            UI_Item<UI_Rank> responsible, UI_Item<UI.Directories.UI_Partition> partition)
        {
            ObservableCollection<UI_Job> jobs = null;

            try
            {
                jobs = UI_Job.GetRequiresAttentionWithOutPlanForShipByTypeAndResponsibleAndPartition(
                                Shared.Module.CurrentShipId, Shared.Module.UserAccess.AvailableIDPartitions,
                                (((int)partition.Type == ShowAllId) ? true : false), partition.ItemObject,
                                (((int)jobType.Type == ShowAllId) ? true : false), jobType.ItemObject,
                                (((int)responsible.Type == ShowAllId) ? true : false), responsible.ItemObject,
                                Module.CheckStatusDate);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.GeneralError, ex);
            }

            return jobs;
        }

        /// <summary>
        /// Like GetJobsForObjectByTypeByResponsible, but asks for job statuses evaluated at
        /// Module.CheckStatusDate instead of taking a periods flag. Returns null on failure.
        /// </summary>
        public static ObservableCollection<UI_Job> GetJobsStatusForObjectByTypeByResponsible
            (UI_Item<UI.Directories.UI_JobType> jobType, UI_Item<UI_Rank> responsible, PMS_Object obj)
        {
            try
            {
                return UI_Job.GetAllStatusForObjectByTypeAndResponsible(obj,
                                (((int)jobType.Type == ShowAllId) ? true : false), jobType.ItemObject,
                                (((int)responsible.Type == ShowAllId) ? true : false), responsible.ItemObject, 
                                Module.CheckStatusDate);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.GeneralError, ex);
            }

            return null;
        }

        /// <summary>
        /// Counts overdue and postponed job statuses for the ship at checkdate for the current
        /// user. Unlike the other wrappers, a failure is only written to the log and not shown to
        /// the user; both counts are then set to 0 and false is returned.
        /// </summary>
        public static bool CountJobOverdueAndPosponedStatusForShip(Ship ship, DateTime checkdate,
             out int countOverdueJobStatus, out int countPosponedJobStatus)
        {
            try
            {
                DBServices.PMS.PMS_Job.CalculateJobStatusStatistics(ship.ID, checkdate, AppManager.CurrentUser.Id, 
                                                                    out countOverdueJobStatus, out countPosponedJobStatus);

                return true;
            }
            catch (Exception ex)
            {
                AppManager.WriteLog(ex, "Inner exeption: count job status statistic failed!");
            }

            countOverdueJobStatus = 0;
            countPosponedJobStatus = 0;
            return false;
        }
        #endregion

        #region
        /// <summary>
        /// Replaces JobList with the template jobs of OwnerObject only when the load succeeds. On
        /// failure the error is shown, JobList keeps the reference it had and false is returned.
        /// The two trailing flags of the load are always false here.
        /// </summary>
        public static bool GetTJobsForTObject(ref ObservableCollection<UI_TJob> JobList, 
                                              PMS_TObject OwnerObject, 
                                              bool LoadWithFullInfo)
        {
            try
            {
                JobList = UI_TJob.GetAllForTObject(OwnerObject, LoadWithFullInfo, false, false);

                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.GeneralError, ex);
            }
            return false;
        }

        /// <summary>
        /// Returns the interface jobs owned by objOwner, optionally only those in confirmed state,
        /// or null after a shown error.
        /// </summary>
        public static ObservableCollection<UI_IJob> GetIJobsForObject(PMS_IChangingEntityExpansion objOwner, bool onlyWithConfirmedState)
        {
            try
            {
                return UI_IJob_Manager.GetAllForObjectOwner(objOwner, onlyWithConfirmedState);
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.GeneralError, ex);
            }

            return null;
        }

        /// <summary>
        /// Picks the counter types that the given jobs' periods use. A newly constructed
        /// PMS_CounterType comes first when any period is a calendar period; after it comes, in
        /// allCountersType order, each type that some non-calendar period's counter refers to.
        /// Example: jobs with one calendar period and one period on a counter of type 3, with
        /// allCountersType holding types 2 and 3, give [new PMS_CounterType(), type 3]. Every
        /// period of every job is scanned once per entry of allCountersType.
        /// </summary>
        public static List<PMS_CounterType> GetJobsUsedCounterTypesPeriods(
            ObservableCollection<PMS_CounterType> allCountersType, 
            ObservableCollection<UI_Job> jobs)
        {
            List<PMS_CounterType> counters4Jobs = new List<PMS_CounterType>();

            if (jobs.SelectMany(j => j.PeriodList).Where(p => p.IsCalendarPeriod).FirstOrDefault() != null)
                counters4Jobs.Add(new PMS_CounterType());

            foreach (var cType in allCountersType)
            {
                if (jobs.SelectMany(j => j.PeriodList).Where(p => !p.IsCalendarPeriod && p.RefObject_Counter.IdCounterType == cType.Id).FirstOrDefault() != null)
                    counters4Jobs.Add(cType);
            }

            return counters4Jobs;
        }

        /// <summary>
        /// Loads the jobs of the current ship in the user's available partitions. Errors are not
        /// shown here: a UserMsgException is passed out as is, any other exception is wrapped as a
        /// GeneralError UserMsgException, and null is returned. On success exeption is null.
        /// </summary>
        public static List<UI_Job> GetJobsForCurrentShip(bool onlyStarted, bool loadLastHistoryRecord, bool loadRank,
                                                         out UserMsgException exeption)
        {
            try
            {
                // Assigned first so that every return path leaves the out parameter set; the catch
                // blocks overwrite it.
                exeption = null;

                return UI_Job.GetAllForShipForAvaiblePartitions(Shared.Module.CurrentShipId, Shared.Module.UserAccess.AvailableIDPartitions,
                                                                onlyStarted, loadLastHistoryRecord, loadRank);
            }
            catch (UserMsgException ex)
            {
                exeption = ex;
            }
            catch (Exception ex)
            {
                exeption =  new UserMsg().CreateException(MsgError.BaseType.GeneralError, ex);
            }

            return null;
        }

        /// <summary>
        /// Recalculates the job's status at Module.CheckStatusDate and reports a failure through
        /// exeption instead of showing it. It uses the same wrapping of non-UserMsgException errors
        /// as GetJobsForCurrentShip.
        /// </summary>
        public static bool CalculateJobStatus(UI_Job job, out UserMsgException exeption)
        {
            try
            {
                exeption = null;

                job.CalculateStatus(Module.CheckStatusDate);

                return true;
            }
            catch (UserMsgException ex)
            {
                exeption = ex;
            }
            catch (Exception ex)
            {
                exeption = new UserMsg().CreateException(MsgError.BaseType.GeneralError, ex);
            }

            return false;
        }

        /// <summary>
        /// Same out-parameter error pattern as CalculateJobStatus, wrapped around
        /// job.DefineActualPlan.
        /// </summary>
        public static bool DefineActualPlan(UI_Job job, out UserMsgException exeption)
        {
            try
            {
                exeption = null;

                job.DefineActualPlan();

                return true;
            }
            catch (UserMsgException ex)
            {
                exeption = ex;
            }
            catch (Exception ex)
            {
                exeption = new UserMsg().CreateException(MsgError.BaseType.GeneralError, ex);
            }

            return false;
        }
        #endregion

        #region
        /// <summary>
        /// Creates a new job for jobOwner with change info set for a new entity. A UI_Job is bound
        /// to the current ship, and each new job starts as not one-time, not supervised and not in
        /// monitoring.
        /// </summary>
        public static UI_IJob CreateNewJob(PMS_IChangingEntityExpansion jobOwner)
        {
            UI_IJob job = UI_IJob_Manager.CreateIJobForObjectOwner(jobOwner);
            PMSModuleManager.SetChangeInfoForNewEntity(job as PMS_IChangingEntityExpansion);

            if (job == null)
                return null;

            if (job is UI_Job)
                (job as UI_Job).IdShip = Shared.Module.CurrentShipId;
            
            job.IsOneTime = false;
            job.IsSupervised = false;
            job.IsInMonitoring = false;

            return job;
        }

        /// <summary>
        /// Adds a new job with the periods chosen in the editor. WasAddedMacketObjCounter is
        /// computed before the add: for a UI_Job it is true when some UI_JobPeriod to add has no
        /// IdObjCounter yet but does reference an object counter.
        /// </summary>
        public static bool AddJob(UI_IJob job, List<UI_IJobPeriod> PeriodsCheckingForAdding,
                                  PMS_IChangingEntityExpansion Owner, out bool WasAddedMacketObjCounter)
        {
            WasAddedMacketObjCounter = false;

            job.SetPeriodsForAdding(PeriodsCheckingForAdding);

            if (job is UI_Job)
                WasAddedMacketObjCounter = PeriodsCheckingForAdding.Where(i => (i is UI_JobPeriod) && (!i.IdObjCounter.HasValue) && ((i as UI_JobPeriod).RefObject_Counter != null)).Any();

            try
            {
                // A job under a template object is added through AddWithCatalogueJobs, with
                // SetChangeInfoForNewEntity passed so the entities created there get new-entity
                // change info; any other owner uses AddComplex.
                if (Owner is PMS_TObject)
                    (job as UI_TJob).AddWithCatalogueJobs(Owner as PMS_TObject, PMSModuleManager.SetChangeInfoForNewEntity);
                else
                    job.AddComplex();

                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.AddingFailed, ex);
            }

            return false;
        }

        /// <summary>
        /// Saves an edited job with three period lists: edited periods, periods to add and periods
        /// to delete. Returning true only means no exception occurred; WasSaved carries the result
        /// of Save itself.
        /// </summary>
        public static bool SaveJob(UI_IJob job, List<UI_IJobPeriod> PeriodsCheckingForSaving,
                                       List<UI_IJobPeriod> PeriodsCheckingForAdding, List<UI_IJobPeriod> PeriodsCheckingForDeleting,
                                       out bool WasSaved, out bool WasAddedMacketObjCounter)
        {
            WasSaved = false;//was saved 
            WasAddedMacketObjCounter = false;

            // The job's change info is updated with false, while each edited period gets
            // ProcessingBeforSaving and then a change-info update with true. Added periods only
            // get ProcessingBeforSaving.
            PMSModuleManager.UpdateChangeInfo(job as PMS_IChangingEntityExpansion, false);

            foreach (UI_IJobPeriod i in PeriodsCheckingForSaving)
            {
                i.ProcessingBeforSaving();
                PMSModuleManager.UpdateChangeInfo(i as PMS_IChangingEntityExpansion, true);
            }

            foreach (UI_IJobPeriod i in PeriodsCheckingForAdding)
            {
                i.ProcessingBeforSaving();
            }

            // Only UI_JobPeriod entries get a removing command, tied to the job's ship; template
            // periods are handled below through the catalogue period lists.
            foreach (UI_IJobPeriod i in PeriodsCheckingForDeleting)
            {
                if (i is UI_JobPeriod)
                    PMSModuleManager.CreateRemovingCommandIfRequired(i as UI_JobPeriod, (job as UI_Job).IdShip);
            }

            // Same rule as in AddJob: true when a new UI_JobPeriod carries an object counter that
            // has no id yet.
            if (job is UI_Job)
                WasAddedMacketObjCounter = PeriodsCheckingForAdding.Where(i => (i is UI_JobPeriod) && (!i.IdObjCounter.HasValue) && ((i as UI_JobPeriod).RefObject_Counter != null)).Any();

            List<PMS_JobPeriod> newCatalogPeriods, deleteCatalogPeriods;
            try
            {
                // For a template job, the added template periods yield new job periods for the
                // ship catalogue, and the deleted ones yield the catalogue periods that use them;
                // both lists are passed into the same Save. Cast throws InvalidCastException for
                // any element that is not a PMS_TJobPeriod, and that ends as a SavingFailed
                // message.
                if (job is PMS_TJob)
                {
                    newCatalogPeriods = TemplateManager.CreateJobPeriodsForShipCatalogByTPeriods(PeriodsCheckingForAdding.Cast<PMS_TJobPeriod>().ToList(), job as PMS_TJob);
                    deleteCatalogPeriods = TemplateManager.GetJobPeriodsOfShipCatalogUsedTPeriod(PeriodsCheckingForDeleting.Cast<PMS_TJobPeriod>().ToList());

                    WasSaved = (job as UI_TJob).Save(PeriodsCheckingForAdding, PeriodsCheckingForDeleting, newCatalogPeriods, deleteCatalogPeriods);
                }
                else
                    WasSaved = job.Save(PeriodsCheckingForAdding, PeriodsCheckingForDeleting);

                // Keeps the counter flag only when something was saved: true & false gives false.
                WasAddedMacketObjCounter &= WasSaved;//true if was saved

                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.SavingFailed, ex);
            }

            return false;
        }

        /// <summary>
        /// Deletes a job or template job after confirmation and shows a ProgressForm while the
        /// deletion runs. False means the user cancelled or an error was shown; on each path that
        /// shows the form, it is also closed.
        /// </summary>
        public static bool DeleteJob(UI_IJob job)
        {
            ProgressForm ProgressForm = new ProgressForm();

            try
            {
                // A template job that catalogue jobs still use gets a two-choice dialog instead of
                // a plain confirmation.
                if ((job is UI_TJob) && (PMS_Job.IsExistJobsUsedThisTJob(job as PMS_TJob)))//если шаблонная работа используется в каталоге
                {
                    List<UIMessager.Services.Message.MsgSpecialConfirm.ConfirmVariantType> confms = new List<UIMessager.Services.Message.MsgSpecialConfirm.ConfirmVariantType>()
                	{
                		new UIMessager.Services.Message.MsgSpecialConfirm.ConfirmVariantType(ResourcesMsg.mVariantDelJobs, false),
                		new UIMessager.Services.Message.MsgSpecialConfirm.ConfirmVariantType(ResourcesMsg.mVariantNotDelJobs, false)
                	};

                    if (UIMessager.Services.Message.MsgSpecialConfirm.Show(ResourcesMsg.mConfirmDelJob, ResourcesMsg.mWhatToDoInCataloguesUsedTempl, ref confms) == MessageBoxResult.No)
                        return false;

                    ProgressForm.Show();

                    // With the first choice, a removing command is created for each catalogue job
                    // built from the template, and the template is then deleted together with
                    // those jobs. With the second choice, the template is deleted and its jobs are
                    // detached from it, with UpdateChangeInfo passed for the changed entities.
                    if (confms[0].IsSelected)//выбираем удаление каталожных работ
                    {
                        List<PMS_Job> jobRefTs = PMS_Job.GetJobsUsedThisTJob((job as UI_TJob), false, false);

                        foreach(var i in jobRefTs)
                           PMSModuleManager.CreateRemovingCommandIfRequired(i);

                        (job as UI_TJob).DeleteWithJobs(jobRefTs);
                    }
                    else if (confms[1].IsSelected)//выбираем открепление работ от шаблонной
                    {
                        (job as UI_TJob).DeleteAndReleaseJobsFromTempl(PMSModuleManager.UpdateChangeInfo);
                    }

                    ProgressForm.Close();
                }
                else
                {
                    // A UI_Job that DelJobWithoutHistory rejects gets the warning about history.
                    // All other jobs, including template jobs no catalogue job uses, get the plain
                    // confirmation. Only a UI_Job gets a removing command, created before
                    // job.Delete().
                    if ((job is UI_Job) && (!DelJobWithoutHistory(job as UI_Job)))
                    {
                        if (UIMessager.Services.Message.MsgConfirm.Show(ResourcesMsg.mConfirmDelJobWithHistory) == MessageBoxResult.No)
                            return false;
                    }
                    else if (UIMessager.Services.Message.MsgConfirm.Show(ResourcesMsg.mConfirmDelJob) == MessageBoxResult.No)
                        return false;

                    ProgressForm.Show();

                    if (job is UI_Job)
                        PMSModuleManager.CreateRemovingCommandIfRequired(job as UI_Job);

                    job.Delete();

                    ProgressForm.Close();
                }

                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.DeletingFailed, ex);
            }

            ProgressForm.Close();
            return false;
        }

        //может ли работа быть удалена из базы без истории
        private static bool DelJobWithoutHistory(UI_Job job)
        {
            // Checks state in order. NormalOnlyEdit may always be removed outright, and any state
            // other than Normal may not. A Normal job may be removed if, in the company module, it
            // was never exported or imported, or, in any other module, if it has no history.
            // Example: a Normal job with history outside the company module gives false, so
            // DeleteJob shows the history warning.
            if (job.State == EntityState.NormalOnlyEdit)
                return true;

            if (job.State != EntityState.Normal)
                return false;

            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
                return !PMSModuleManager.WasEntityOwnedByShipEverExportedImported(job);
            else
                return !job.HasHistory();             
        }

        /// <summary>
        /// Asks for confirmation before the progress form is created. It then reloads the job by Id
        /// as a new PMS_Job and includes it in the template of tObjOwner, passing both change-info
        /// callbacks for updated and new entities. False means the user cancelled or an error was
        /// shown.
        /// </summary>
        public static bool IncludeInTempl(PMS_Job job, PMS_TObject tObjOwner)
        {
            if (UIMessager.Services.Message.MsgConfirm.Show(ResourcesMsg.mConfirmIncludeInTemplJob) == MessageBoxResult.No)
                return false;

            ProgressForm ProgressForm = new ProgressForm();

            try
            {
                ProgressForm.Show();

                PMS_Job currentJob = new PMS_Job(job.Id);
                currentJob.IncludeToTemplate(tObjOwner, PMSModuleManager.UpdateChangeInfo, PMSModuleManager.SetChangeInfoForNewEntity);
            
                ProgressForm.Close();

                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.SavingFailed, ex);
            }

            ProgressForm.Close();
            return false;
        }

        /// <summary>
        /// Copies job onto each object in newOwnerList with a single AddCopies call. Periods,
        /// spares and files are loaded only when not already present, because CreateJobCopy reads
        /// all three. Before anything is written, the user confirms up to three warnings: target
        /// objects that need a counter, and spares and files in Waiting state that will not be
        /// copied. Answering No to any warning returns false with nothing written.
        /// </summary>
        public static bool Copy(UI_Job job, List<PMS_Object> newOwnerList)
        {
            ProgressForm ProgressForm = new ProgressForm();

            try
            {
                if (job.Periods == null)
                    job.Periods = PMS_JobPeriod.GetForJob(job, true, true, true, null);

                // Besides finding objects that need a counter, this call loads each target's
                // counters, which CopyPeriod later reads from ObjectCounters, so it must run
                // before CreateJobCopy.
                List<PMS_Object> objectsWithoutCounter = GetObjectWhereIsRequiredToAddCounter(job, newOwnerList);
                if (objectsWithoutCounter.Count > 0)
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(String.Format(ResourcesMsg.mConfirmCopyJob_NewCounter, GetListStrings(objectsWithoutCounter.Select(i => i.FullPathWithResultName).ToList())))
                                                                            == MessageBoxResult.No)
                        return false;
                }

                if (job.Spares == null)
                    job.Spares = PMS_Job_Spare.GetAllForJobWithSpareLibInfo(job).Cast<PMS_Job_Spare>().ToList();

                List<PMS_Job_Spare> waitingSpares = job.Spares.Where(i => i.Spare.Spare.ChangeInfo.State == EntityState.Waiting).ToList();
                if (waitingSpares.Count > 0)
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(String.Format(ResourcesMsg.mConfirmCopyJob_NoCopyWaitingSpare, GetListStrings(waitingSpares.Select(i => i.SpareLib.Name).ToList())))
                                                                            == MessageBoxResult.No)
                        return false;
                }

                if (job.Files == null)
                    job.Files = PMS_Job_File.GetAllForJobWithFullInfo(job).Cast<PMS_Job_File>().ToList();

                List<PMS_Job_File> waitingFiles = job.Files.Where(i => i.File.ChangeInfo.State == EntityState.Waiting).ToList();
                if (waitingFiles.Count > 0)
                {
                    if (UIMessager.Services.Message.MsgConfirm.Show(String.Format(ResourcesMsg.mConfirmCopyJob_NoCopyWaitingFile, GetListStrings(waitingFiles.Select(i => i.File.FileFullName).ToList())))
                                                                            == MessageBoxResult.No)
                        return false;
                }
                
                ProgressForm.Show();

                List<PMS_Job> copyJobList = new List<PMS_Job>();

                // One copy is built per target object, all before anything is stored.
                foreach (PMS_Object newOwner in newOwnerList)
                    copyJobList.Add(CreateJobCopy(job, newOwner));

                PMS_Job.AddCopies(copyJobList.ToList());
                ProgressForm.Close();
                return true;
            }
            catch (UserMsgException ex)
            {
                ex.Show();
            }
            catch (Exception ex)
            {
                new UserMsg().Show(MsgError.BaseType.SavingFailed, ex);
            }

            ProgressForm.Close();
            return false;
        }

        /// <summary>
        /// Keeps, in newOwnerList order, the targets for which NeedSetCounerFotObject returns true;
        /// each target's counters are loaded as a side effect.
        /// </summary>
        private static List<PMS_Object> GetObjectWhereIsRequiredToAddCounter(UI_Job job, List<PMS_Object> newOwnerList)
        {
            List<PMS_Object> objWithoutCounter = new List<PMS_Object>();
            foreach (var obj in newOwnerList)
                if(NeedSetCounerFotObject(job, obj))
                    objWithoutCounter.Add(obj);

            return objWithoutCounter;
        }

        /// <summary>
        /// Loads obj's counters, then returns true at the first non-calendar period of the job
        /// whose counter type either has no counter on obj or has one with IsCounterMaket set. A
        /// job with only calendar periods gives false. SingleOrDefault throws if obj has two
        /// counters of the same type, and in Copy that ends as a SavingFailed message.
        /// </summary>
        private static bool NeedSetCounerFotObject(UI_Job job, PMS_Object obj)
        {
            obj.LoadCounters(false, true);

            foreach (var period in job.Periods)
            {
                if (!period.IsCalendarPeriod)
                {
                    PMS_Object_Counter counter = obj.ObjectCounters.Where(i => i.IdCounterType == period.RefObject_Counter.IdCounterType).SingleOrDefault();
                    if (counter == null || counter.IsCounterMaket)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Joins names into a multi-line list for confirmation messages, each prefixed by " - " and
        /// separated by a comma and a line break. Example: ["A", "B"] gives " - A," then a line
        /// break and " - B". Null or empty input gives null.
        /// </summary>
        private static string GetListStrings(List<string> strings)
        {
            if (strings == null || strings.Count == 0)
                return null;

            string res = " - " + strings[0];
            for(int i=1; i< strings.Count; i++)
				res = String.Format("{0}, \n - {1}", res, strings[i]);
            
            return res;
        }

        /// <summary>
        /// Builds an unsaved PMS_Job for recipientObject from the fields of sourceJob; the ship and
        /// monitoring fields are copied only in the company module. Periods, spare links and file
        /// links are built as new entities with new-entity change info, and spares or files in
        /// Waiting state are left out, matching the warnings shown in Copy. sourceJob.Periods,
        /// Spares and Files must be non-null, which Copy ensures.
        /// </summary>
        private static PMS_Job CreateJobCopy(UI_Job sourceJob, PMS_Object recipientObject)
        {
            PMS_Job newJob = new PMS_Job();

            newJob.Description = sourceJob.Description;
            newJob.IdResponsibleRank = sourceJob.IdResponsibleRank;
            newJob.InstructionRef = sourceJob.InstructionRef;
            newJob.Instruction = sourceJob.Instruction;
            newJob.AdditionalInfo = sourceJob.AdditionalInfo;
            newJob.NormPerformance = sourceJob.NormPerformance;
            newJob.IdJobType = sourceJob.IdJobType;
            newJob.IsOneTime = sourceJob.IsOneTime;
            newJob.IsSupervised = sourceJob.IsSupervised;
            newJob.Note = sourceJob.Note;
            if (AppManager.CommonInfo.Module_IsTypeCompany)
            {
                newJob.IdShip = sourceJob.IdShip;
                newJob.IsInMonitoring = sourceJob.IsInMonitoring;
                newJob.ShortNameForMonitoring = sourceJob.ShortNameForMonitoring;
            }
            newJob.IdObject = recipientObject.Id;

            // Periods, Spares and Files on newJob are assigned only when the source has entries,
            // so an empty source leaves them as the new PMS_Job had them.
            if (sourceJob.Periods.Count > 0)
            {
                newJob.Periods = new List<PMS_JobPeriod>();
                foreach (PMS_JobPeriod i in sourceJob.Periods)
                    newJob.Periods.Add(CopyPeriod(recipientObject, i));
            }

            List<PMS_Job_Spare> sourceSpare = sourceJob.Spares.Where(i => i.Spare.Spare.ChangeInfo.State != EntityState.Waiting).ToList();
            if (sourceSpare.Count > 0)
            {
                newJob.Spares = new List<PMS_Job_Spare>();
                foreach (PMS_Job_Spare i in sourceSpare)
                {
                    PMS_Job_Spare newSpare = new PMS_Job_Spare();
                    newSpare.Spare = i.Spare;
                    newSpare.RequiredNumber = i.RequiredNumber;

                    //set change info
                    PMSModuleManager.SetChangeInfoForNewEntity(newSpare);

                    newSpare.IsNotUsed = i.IsNotUsed;
                    newJob.Spares.Add(newSpare);
                }
            }

            List<PMS_Job_File> sourceFile = sourceJob.Files.Where(i => i.File.ChangeInfo.State != EntityState.Waiting).ToList();
            if (sourceFile.Count > 0)
            {
                newJob.Files = new List<PMS_Job_File>();
                foreach (PMS_Job_File i in sourceFile)
                {
                    PMS_Job_File file = new PMS_Job_File();
                    file.FileInfo_Ship = i.FileInfo_Ship;

                    //set change info
                    PMSModuleManager.SetChangeInfoForNewEntity(file);

                    newJob.Files.Add(file);
                }
            }

            //set change info
            PMSModuleManager.SetChangeInfoForNewEntity(newJob);

            // Assigned after SetChangeInfoForNewEntity, so the source's not-used flag is the value
            // left on the new job's ChangeInfo.
            newJob.ChangeInfo.IsNotUsed = sourceJob.IsNotUsed;

            return newJob;
        }

        /// <summary>
        /// Copies one period for recipientObject. A calendar period copies its day, month and year
        /// values for both notification and period. A counter period copies Period and Notification
        /// and binds to the recipient's counter of the same type, or to a new PMS_Object_Counter
        /// when the recipient has none. Example: a period on a type-5 counter, copied to an object
        /// without a type-5 counter, gets a new counter with IdCounterType 5 and IdObject set to
        /// the recipient's Id.
        /// </summary>
        private static PMS_JobPeriod CopyPeriod(PMS_Object recipientObject, PMS_JobPeriod sourcePeriod)
        {
            PMS_JobPeriod newPeriod = new PMS_JobPeriod();

            if (sourcePeriod.IsCalendarPeriod)
            {
                newPeriod.CalendarNotification.Value_inDays = sourcePeriod.CalendarNotification.Value_inDays;
                newPeriod.CalendarNotification.Value_inMonths = sourcePeriod.CalendarNotification.Value_inMonths;
                newPeriod.CalendarNotification.Value_inYears = sourcePeriod.CalendarNotification.Value_inYears;

                newPeriod.CalendarPeriod.Value_inDays = sourcePeriod.CalendarPeriod.Value_inDays;
                newPeriod.CalendarPeriod.Value_inMonths = sourcePeriod.CalendarPeriod.Value_inMonths;
                newPeriod.CalendarPeriod.Value_inYears = sourcePeriod.CalendarPeriod.Value_inYears;
            }
            else
            {
                newPeriod.Period = sourcePeriod.Period;
                newPeriod.Notification = sourcePeriod.Notification;

                PMS_Object_Counter oc = recipientObject.ObjectCounters.Where(i => i.IdCounterType == sourcePeriod.RefObject_Counter.IdCounterType).SingleOrDefault();
                if (oc == null)
                {
                    oc = new PMS_Object_Counter { IdCounterType = sourcePeriod.RefObject_Counter.IdCounterType, IdObject = recipientObject.Id };
                    //set change info
                    PMSModuleManager.SetChangeInfoForNewEntity(oc);
                }
                newPeriod.RefObject_Counter = oc;
            }

            //set change info
            PMSModuleManager.SetChangeInfoForNewEntity(newPeriod);

            return newPeriod;
        }

        /// <summary>
        /// Wraps a job period in the checked-item type that matches its concrete class, passing
        /// periodName through; any other period type gives null.
        /// </summary>
        private static UI_JobPeriodTypeCheckedItem create_JobPeriodTypeCheckedItem(UI_IJobPeriod jobPeriod, string periodName = null)
        {
            UI_JobPeriodTypeCheckedItem newItem = null;

            if (jobPeriod is UI_JobPeriod)
                newItem = new UI_JobPeriodType<UI_JobPeriod>(jobPeriod as UI_JobPeriod, periodName);
            else if (jobPeriod is UI_TJobPeriod)
                newItem = new UI_JobPeriodType<UI_TJobPeriod>(jobPeriod as UI_TJobPeriod, periodName);
            
            return newItem;
        }
        #endregion

        #region
        /// <summary>
        /// Builds the list of periods an editor can tick for the job. For an object owner in
        /// NormalOnlyEdit or Waiting state, only the counter types of the object's own counters are
        /// offered; otherwise every counter type from the directory is. Each type gives one entry
        /// from FormJobPeriodFromType, and one calendar entry named txtCalendarPeriod is appended
        /// last. Example: a Waiting object with counters of types 1 and 4 and a job without a
        /// calendar period gives three entries: type 1, type 4, then a new calendar period.
        /// </summary>
        public static List<UI_JobPeriodTypeCheckedItem> GetAllPossibleJobPeriods(PMS_IChangingEntityExpansion ObjOwner, UI_IJob job)
        {
            List<UI_JobPeriodTypeCheckedItem> AllPeriods = new List<UI_JobPeriodTypeCheckedItem>();
            List<PMS_CounterType> countersType = null;
            ObservableCollection<PMS_Object_Counter> objCounters = null;

            // objCounters is taken for an object owner in any state, so FormJobPeriodFromType can
            // bind new periods to existing counters even when all counter types are offered.
            if (ObjOwner is PMS_Object)
            {
                objCounters = (ObjOwner as PMS_Object).ObjectCounters;

                if (ObjOwner.State == EntityState.NormalOnlyEdit || ObjOwner.State == EntityState.Waiting)//для объектов объектов используются их счетчики
                    countersType = objCounters.Select(item => item.CounterType).ToList();
            }

            if (countersType == null) //все типы периодов
                countersType = DirectoriesManager.GetCounterTypes().ToList();

            foreach (PMS_CounterType type in countersType)
                AllPeriods.Add(FormJobPeriodFromType(type, job, objCounters));

            // When the job already has a calendar period, the first one is reused and the early
            // return skips creating a new one.
            if ((job != null) && (job.IPeriodList != null) && (job.IPeriodList.Where(p => p.IsCalendarPeriod).FirstOrDefault() != null))
            {
                AllPeriods.Add(create_JobPeriodTypeCheckedItem(
                                        job.IPeriodList.Where(p => p.IsCalendarPeriod).FirstOrDefault(),
                                        Properties.Resources.txtCalendarPeriod
                                  ));

                return AllPeriods;
            }

            // Otherwise a new calendar period is created for the job, given new-entity change info
            // and default values before it is wrapped.
            var job_period = UI_IJobPeriod_Manager.CreateIJobPeriodForJobOwner(job);
            PMSModuleManager.SetChangeInfoForNewEntity((PMS_IChangingEntityExpansion)job_period);
            job_period.SetDefaultValue();
            AllPeriods.Add(
                                create_JobPeriodTypeCheckedItem(
                                    job_period,
                                    Properties.Resources.txtCalendarPeriod
                                ));


            return AllPeriods;
        }

        /// <summary>
        /// Chooses the period for one counter type in this order: the job's existing period of that
        /// type, returned as is; else a new period bound to the owner object's counter of that
        /// type; else a new period with a counter built here. For a PMS_Job that counter is a new
        /// PMS_Object_Counter for the job's owner object; for a PMS_TJob the period only records
        /// the counter type. Each new period gets new-entity change info and default values.
        /// </summary>
        private static UI_JobPeriodTypeCheckedItem FormJobPeriodFromType(PMS_CounterType type, UI_IJob job, ObservableCollection<PMS_Object_Counter> objCounters)
        {
            UI_IJobPeriod jobPeriod;

            if (job.IPeriodList != null)
            {
                UI_IJobPeriod period = job.IPeriodList.Where(p => p.IdCounterType == type.Id).FirstOrDefault();
                if (period != null) //действующие периоды работы
                {
                    return create_JobPeriodTypeCheckedItem(period);
                }
            }

            if (objCounters != null)
            {
                PMS_Object_Counter objCounter = objCounters.Where(c => c.IdCounterType == type.Id).FirstOrDefault();
                if (objCounter != null) //объектные счетчики
                {
                    jobPeriod = UI_IJobPeriod_Manager.CreateIJobPeriodForJobOwner(job);
                    PMSModuleManager.SetChangeInfoForNewEntity((PMS_IChangingEntityExpansion)jobPeriod);

                    jobPeriod.IdObjCounter = objCounter.Id;
                    jobPeriod.SetDefaultValue();
                    (jobPeriod as PMS_JobPeriod).RefObject_Counter = objCounter;

                    return create_JobPeriodTypeCheckedItem(jobPeriod);
                }
            }

            //шаблонные счетчики или особые
            jobPeriod = UI_IJobPeriod_Manager.CreateIJobPeriodForJobOwner(job);
            PMSModuleManager.SetChangeInfoForNewEntity((PMS_IChangingEntityExpansion)jobPeriod);

            if (job is PMS_Job)
            {
                PMS_Object_Counter oc = new PMS_Object_Counter
                {
                    IdObject = job.IdOwnerObject,
                    IdCounterType = type.Id, 
                    CounterType = type
                };
                PMSModuleManager.SetChangeInfoForNewEntity(oc);

                (jobPeriod as PMS_JobPeriod).RefObject_Counter = oc;
            }
            else if (job is PMS_TJob)
            {
                jobPeriod.IdCounterType = type.Id;
                (jobPeriod as PMS_TJobPeriod).CounterType = type;
            }

            jobPeriod.SetDefaultValue();

            return create_JobPeriodTypeCheckedItem(jobPeriod);
        }
        #endregion
    }
}
