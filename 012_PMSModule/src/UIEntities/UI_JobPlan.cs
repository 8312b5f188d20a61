/*
 * Extends the database job plan entity with UI-facing wrappers. The Job and Requisition entities
 * are wrapped lazily in UI types, a responsible person is resolved from the plan's rank, and a
 * list of reserves can be attached. The static loaders run PMS_JobPlan queries, convert UI filter
 * objects with GetEntity (null when not given), wrap each result and optionally load spares,
 * reserves or the responsible person item by item, keeping query order. Two plans are equal when
 * their Ids are equal.
 */
using DBServices.PMS;
using DBServices.UsualEntity;
using EQUIPAGEModule.UI;
using PMSModule.UI.Directories;
using PMSModule.UI.Requisition;
using PMSModule.ViewModels;
using Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace PMSModule.UIEntities
{
    public class UI_JobPlan : PMS_JobPlan
    {
        /// <summary>
        /// Cached UI wrappers over base.Job and base.Requisition, built on first read and reused
        /// while set.
        /// </summary>
        private UI_Job _Job;
        private UI.Requisition.UI_Requisition _Requisition;

        private int? _IdRank;
        /// <summary>
        /// The rank whose crew member answers for this plan item: the one given when the item was
        /// made, else the responsible rank of the job.
        /// </summary>
        public int? IdRank
        {
            get { return _IdRank ?? (ResponsibleRank != null ? ResponsibleRank.Id : (int?)null); }
            set { _IdRank = value; RaisePropertyChanged(() => IdRank); }
        }

        private Person _ResponsiblePerson;
        public Person ResponsiblePerson
        {
            get
            {
                return _ResponsiblePerson;
            }
            set
            {
                _ResponsiblePerson = value; RaisePropertyChanged(() => ResponsiblePerson);
            }
        }

        /// <summary>
        /// Assigns a person only when exactly one actual responsible exists for the current ship,
        /// the plan date and the rank; zero or several matches leave ResponsiblePerson null.
        /// </summary>
        public void LoadResponsiblePerson()
        {
            if (!this.IdRank.HasValue)
                return;
            List<Person> persons = Person.GetActualResponsibleOfJobByRankForShip( Module.CurrentShip, PlanDate, this.IdRank.Value);
            int count = persons.Count();
            ResponsiblePerson = count == 1 ? persons.FirstOrDefault() : null;
            // The person's PersonRank is set from ResponsibleRank even when IdRank came from the
            // explicitly set _IdRank.
            if (ResponsiblePerson != null)
                ResponsiblePerson.PersonRank = this.ResponsibleRank;
        }
        public UI_Job Job
        {
            get
            {
                // The wrapper is created once from base.Job and reused afterwards; it stays null
                // while base.Job is null.
                if (_Job == null && base.Job != null)
                {
                    _Job = new UI_Job(base.Job);
                }

                return _Job;
            }
            set
            {
                _Job = value;
                // Stores the same object in the base property so the UI and entity views agree;
                // assigning null clears both.
                base.Job = (PMS_Job)value;
                RaisePropertyChanged(() => Job);
            }
        }

        public UI.Requisition.UI_Requisition Requisition
        {
            get
            {
                // Same lazy wrapping as Job; there is no setter, so the wrapper only ever comes
                // from base.Requisition.
                if (_Requisition == null && base.Requisition != null)
                {
                    _Requisition = new UI.Requisition.UI_Requisition(base.Requisition);
                }
                return _Requisition; }
        }

        private ObservableCollection<UI_ReserveForJobPlan> _ReserveList;
        public ObservableCollection<UI_ReserveForJobPlan> ReserveList
        {
            get { return _ReserveList; }
            set
            {
                _ReserveList = value; RaisePropertyChanged(() => ReserveList);
            }
        }
        public PMS_JobHistoryRecord JobHistoryRecord { get; set; }

        #region Constructors


        public UI_JobPlan()
        {            

        }
        public UI_JobPlan(int id) : base(id) { }

        internal UI_JobPlan(object entity) : base(entity) { }

        public UI_JobPlan(PMS_JobPlan jobPlan) : base(jobPlan)
        {
        }
        #endregion
        #region Static methods
        /// <summary>
        /// The flags select how much related data the query loads; loadRequiredSpare also triggers
        /// a spare load through the lazily built Job wrapper, and loadResponsiblePerson runs one
        /// person lookup per plan.
        /// </summary>
        public static List<UI_JobPlan> GetForPeriod(int? shipId, DateTime startDate, DateTime? endDate, bool loadOnlyActualPlan
            , bool loadObjAndResponsInfo, bool loadRequiredSpare, bool loadRequisitionInfo, bool isLoadAllJobTypes, UI_JobType jobType,
            bool isLoadAllResponsibles, UI_Rank responsible, List<int> avaiblePartitions, bool isLoadAllAvaiblePartitions, UI_Partition partition, bool loadResponsiblePerson = false)
        {
            List<UI_JobPlan> jobPlanList = new List<UI_JobPlan>();
            var a = PMS_JobPlan.getForPeriod(shipId, startDate, endDate, loadOnlyActualPlan, loadObjAndResponsInfo,
                loadRequiredSpare, loadRequisitionInfo, isLoadAllJobTypes, jobType?.GetEntity(), isLoadAllResponsibles,
                responsible?.GetEntity(), avaiblePartitions, isLoadAllAvaiblePartitions, partition?.GetEntity());
            foreach (var item in a)
            {
                UI_JobPlan jobPlan = new UI_JobPlan(item);
                if (loadRequiredSpare)
                    jobPlan.Job.LoadRequiredSpare(true);
                if (loadResponsiblePerson)
                    jobPlan.LoadResponsiblePerson();
                jobPlanList.Add(jobPlan);
            }
            return jobPlanList;
        }


        /// <summary>
        /// Plain wrapping of the monitoring query results, with no extra loading per item.
        /// </summary>
        public static List<UI_JobPlan> GetMonitoringInfoForPeriod(int? shipId, DateTime startDate, DateTime endDate, bool loadOnlyActualPlan, List<int> avaiblePartitions)
        {
            List<UI_JobPlan> jobPlanList = new List<UI_JobPlan>();
            var a = PMS_JobPlan.getMonitoringForPeriod(shipId, startDate, endDate, loadOnlyActualPlan, avaiblePartitions);
            foreach (var item in a)
                jobPlanList.Add(new UI_JobPlan(item));

            return jobPlanList;
        }

        public static List<UI_JobPlan> GetForDay(int? shipId, DateTime day, bool loadOnlyActualPlan, bool isLoadAllJobTypes, UI_JobType jobType,
            bool isLoadAllResponsibles, UI_Rank responsible, List<int> avaiblePartitions, bool isLoadAllAvaiblePartitions, UI_Partition partition, bool loadResponsiblePerson = false)
        {
            // A day query is a period query with a null end date that always loads object,
            // responsible and requisition info but no required spares.
            return UI_JobPlan.GetForPeriod(shipId, day, null, loadOnlyActualPlan, true, false, true, isLoadAllJobTypes, jobType, isLoadAllResponsibles, responsible, avaiblePartitions, isLoadAllAvaiblePartitions, partition, loadResponsiblePerson);

        }

        public static List<UI_JobPlan> GetMissedPlanItems(int? shipId, bool isLoadAllJobTypes, UI_JobType jobType,
            bool isLoadAllResponsibles, UI_Rank responsible, List<int> avaiblePartitions, bool isLoadAllAvaiblePartitions, UI_Partition partition, DateTime checkdate)
        {
            List<UI_JobPlan> jobPlanList = new List<UI_JobPlan>();
            // Results are only wrapped; no spares, reserves or persons are loaded.
            var a = PMS_JobPlan.getMissedPlanItems(shipId, checkdate, isLoadAllJobTypes, jobType?.GetEntity(), isLoadAllResponsibles,
               responsible?.GetEntity(), avaiblePartitions, isLoadAllAvaiblePartitions, partition?.GetEntity());
            foreach (var item in a)
                jobPlanList.Add(new UI_JobPlan(item));

            return jobPlanList;
        }

        /// <summary>
        /// Получить актуальный план работы для конкретной работы
        /// </summary>
        public static List<UI_JobPlan> GetAtualPlanForJobWithReserve(UI_Job job, bool loadChangeInfo, bool loadResponsiblePerson = false)
        {
            List<UI_JobPlan> jobPlans = new List<UI_JobPlan>();
            List<object> jPlans = PMS_JobPlan.getActualForJob(job.Id, null, loadChangeInfo, true, true, null);

            // Each plan gets its reserve list through a separate call, so the cost grows with the
            // number of plans.
            foreach (PMS_JobPlan item in jPlans)
            {
                UI_JobPlan jobPlan = new UI_JobPlan(item);
                jobPlan.ReserveList = UI_ReserveForJobPlan.GetRealReserveForJobPlan(jobPlan);
                if (loadResponsiblePerson)
                    jobPlan.LoadResponsiblePerson();
                jobPlans.Add(jobPlan);
            }

            return jobPlans;
        }


        public static UI_JobPlan GetFirstActualPlanForJobWithReserve(UI_Job job, bool loadChangeInfo, bool loadResponsiblePerson = false)
        {
            // Returns null when the job has no actual plan; otherwise it enriches the single plan
            // the same way as the list version.
            PMS_JobPlan jobPlan = PMS_JobPlan.GetFirstActualForJob(job.Id, loadChangeInfo, true, null);
            UI_JobPlan UIjobPlan = jobPlan != null ? new UI_JobPlan(jobPlan) : null;
            if (UIjobPlan == null)
                return null;
            UIjobPlan.ReserveList = UI_ReserveForJobPlan.GetRealReserveForJobPlan(UIjobPlan);
            if (loadResponsiblePerson)
                UIjobPlan.LoadResponsiblePerson();
            return UIjobPlan;
        }

        #endregion



        /// <summary>
        /// Equality looks only at Id, so two instances with different field values but the same Id
        /// are equal; any object other than UI_JobPlan is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is UI_JobPlan)
                return this.Id.Equals((obj as UI_JobPlan).Id);
            return false;
        }

        public override int GetHashCode()
        {
            // The hash comes from Id, so two plans equal by Id hash the same.
            return this.Id.GetHashCode();
        }
    }
}
