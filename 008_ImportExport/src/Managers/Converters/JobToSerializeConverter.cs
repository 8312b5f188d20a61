/*
 * Fills serialized job records for an export package from PMS_Job entities, through overrides of a
 * base converter for jobs managed from both ship and company. Link fields are written in pairs:
 * each ...Outer property receives the entity's own id, and the plain property receives the linked
 * entity's IDOuter. FinishActions then marks each job in the edit list whose periods are being
 * added or modified in the same package.
 */
using DBServices;
using DBServices.EI.Export;
using DBServices.PMS;
using ImportExport.SerializableEntities;
using System;
using System.Collections.Generic;

namespace ImportExport.Managers.Converters
{
    class JobToSerializeConverter : ManagedByTwoEntityToSerializeConverter<PMS_Job, SerializableJob>
    {
        public JobToSerializeConverter() { }

        public JobToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package)
        {
        }

        protected override List<SerializableJob> Package_ListForAdd
        {
            get { return Package.JobsToAdd; }
            set { Package.JobsToAdd = value; }
        }

        protected override List<SerializableJob> Package_ListForEdit
        {
            get { return Package.JobsToModify; }
            set { Package.JobsToModify = value; }
        }

        protected override void SetFields(SerializableJob serializableEntity, PMS_Job entity)
        {
            serializableEntity.IdObjectOuter = entity.IdObject;
            // Object is read without a null check, unlike the nullable links below, which are
            // followed only when their id has a value.
            serializableEntity.IdObject = entity.Object.IDOuter;
            serializableEntity.IdJobTypeOuter = entity.IdJobType;
            if (entity.IdJobType.HasValue) serializableEntity.IdJobType = entity.JobType.IDOuter;
            serializableEntity.IdResponsibleRankOuter = entity.IdResponsibleRank;
            if (entity.IdResponsibleRank.HasValue) serializableEntity.IdResponsibleRank = entity.ResponsibleRank.IDOuter;
            serializableEntity.IdResponsibleOuter = entity.IdResponsible;
            if (entity.IdResponsible.HasValue) serializableEntity.IdResponsible = entity.Responsible.IDOuter;
            serializableEntity.Description = entity.Description;
            serializableEntity.AdditionalInfo = entity.AdditionalInfo;
            // A missing norm becomes 0 in the package.
            serializableEntity.NormPerformance = entity.NormPerformance.HasValue ? entity.NormPerformance.Value : 0;
            serializableEntity.Note = entity.Note;
            serializableEntity.Instruction = entity.Instruction;
            serializableEntity.InstructionRef = entity.InstructionRef;
            serializableEntity.IsOneTime = entity.IsOneTime;
            serializableEntity.IsStarted = entity.IsStarted;
            serializableEntity.IsSupervised = entity.IsSupervised;
        }

        /// <summary>
        /// The check reads the package's job period lists, so those lists must already hold their
        /// periods when this runs.
        /// </summary>
        protected override void FinishActions()
        {
            CheckJobsOnModifiedPeriods();
        }

        private void CheckJobsOnModifiedPeriods()
        {
            foreach (var item in Package_ListForEdit)
            {
                item.HasModificationsWithPeriods = HasModifiedPeriods(item); ;
            }
        }

        /// <summary>
        /// A job counts as changed through its periods when any period to add or to modify carries
        /// the job's IdOuter in IdJobOuter; List.Find returns null when nothing matches. The
        /// importer reads the resulting flag when it forms the job's old copy.
        /// </summary>
        private bool HasModifiedPeriods(SerializableJob serilizObj)
        {
            if (Package.JobPeriodsToAdd.Find(item => item.IdJobOuter == serilizObj.IdOuter) != null) return true;
            if (Package.JobPeriodsToModify.Find(item => item.IdJobOuter == serilizObj.IdOuter) != null) return true;

            return false;
        }
    }
}
