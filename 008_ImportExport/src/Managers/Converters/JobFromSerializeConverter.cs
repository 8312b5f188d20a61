/*
 * Turns serialized job records from an import package into PMS_Job entities, through overrides of
 * a base converter for jobs managed from both ship and company. A new job gets every scalar field
 * copied. An edit goes through the job's old copy, so only fields the old copy reports as changed
 * are written, and the rules differ between the ship module, the company module and super-user
 * edits of non-template jobs. Linked job type, rank, person and object are resolved from local or
 * outer ids with ComplexFieldHelper. A new job whose object lookup returns true is turned into a
 * remove command.
 */
using BaseLib;
using DBServices;
using DBServices.EDM;
using DBServices.EI.Export;
using DBServices.EI.Import;
using DBServices.PMS;
using DBServices.UsualEntity;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using System.Collections.Generic;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class JobFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializableJob, PMS_Job>
    {
        public JobFromSerializeConverter() { }

        public JobFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs arg) : base(package, dbImportManager, arg)
        {
        }

        /// <summary>
        /// Returns the package's own list, not a copy, so changes to it reach the package.
        /// </summary>
        protected override List<SerializableJob> AddedList
        {
            get { return Package.JobsToAdd; }
        }
        protected override List<SerializableJob> ModifiedList
        {
            get { return Package.JobsToModify; }
        }

        /// <summary>
        /// The ship id comes from the import arguments, not from the package. IsStarted is copied
        /// only outside the company module, so in the company module a new job keeps its default
        /// IsStarted.
        /// </summary>
        protected override void SetFieldsInNewEntity(SerializableJob serializeEntity, PMS_Job entity)
        {
            entity.Description = serializeEntity.Description;
            entity.AdditionalInfo = serializeEntity.AdditionalInfo;
            entity.NormPerformance = serializeEntity.NormPerformance;
            entity.Instruction = serializeEntity.Instruction;
            entity.InstructionRef = serializeEntity.InstructionRef;
            entity.IsOneTime = serializeEntity.IsOneTime;
            entity.IsSupervised = serializeEntity.IsSupervised;
            entity.Note = serializeEntity.Note;
            entity.IdShip = ImportArgs.ShipId;
            if (AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company)
            {
            }
            else
            {
                entity.IsStarted = serializeEntity.IsStarted;
            }            
        }

        protected override PMS_Job CreateDbEntity()
        {
            return new PMS_Job();
        }

        /// <summary>
        /// Clears and reuses an existing old copy, or creates one bound to the job. The change flag
        /// is raised when SetCopyFields reports a difference or when the exporter marked the job as
        /// having added or modified periods, so a job whose only changes are in its periods still
        /// counts as changed.
        /// </summary>
        protected override void FormCopy(SerializableJob serializeEntity, PMS_Job entity)
        {
            if (entity.OldCopy == null)
                entity.OldCopy = new PMS_Job_OldCopy(entity);
            else
                entity.OldCopy.Clear();

            entity.ChangeInfo.IsOldCopyNonEmpty = SetCopyFields(serializeEntity, entity, entity.IsUseTemplate) || serializeEntity.HasModificationsWithPeriods;

        }

        /// <summary>
        /// Every field gets its own Set_ call on the old copy, with no early exit. A field is
        /// written to the job only when its call returns true, and the method returns true if any
        /// call did.
        /// </summary>
        protected override bool SetFieldsOnEditingByImportInShip(SerializableJob serializeEntity, PMS_Job job)
        {
            PMS_Job_OldCopy copy = (PMS_Job_OldCopy)job.OldCopy;
            var response = false;
            if (copy.Set_Description(serializeEntity.Description))
            {
                response = true;
                job.Description = serializeEntity.Description;
            }
            if (copy.Set_AdditionalInfo(serializeEntity.AdditionalInfo))
            {
                response = true;
                job.AdditionalInfo = serializeEntity.AdditionalInfo;
            }
            if (copy.Set_Instruction(serializeEntity.Instruction))
            {
                response = true;
                job.Instruction = serializeEntity.Instruction;
            }
            if (copy.Set_InstructionRef(serializeEntity.InstructionRef))
            {
                response = true;
                job.InstructionRef = serializeEntity.InstructionRef;
            }
            // A null IsOneTime is compared as false, but the job then receives the original
            // nullable value, so null stays null on the job; IsSupervised below works the same
            // way.
            if (copy.Set_IsOneTime(serializeEntity.IsOneTime.HasValue ? serializeEntity.IsOneTime.Value : false))
            {
                response = true;
                job.IsOneTime = serializeEntity.IsOneTime;
            }
            if (copy.Set_IsSupervised(serializeEntity.IsSupervised.HasValue ? serializeEntity.IsSupervised.Value : false))
            {
                response = true;
                job.IsSupervised = serializeEntity.IsSupervised;
            }
            if (copy.Set_NormPerformance(serializeEntity.NormPerformance))
            {
                response = true;
                job.NormPerformance = serializeEntity.NormPerformance;
            }
            return response;
        }

        /// <summary>
        /// In the company module only Note goes through the old copy and decides the result;
        /// IsStarted is overwritten every time and never counts as a change.
        /// </summary>
        protected override bool SetFieldsOnEditingByImportInCompany(SerializableJob serializeEntity, PMS_Job job)
        {
            PMS_Job_OldCopy copy = (PMS_Job_OldCopy)job.OldCopy;
            var response = false;
            if (copy.Set_Note(serializeEntity.Note))
            {
                response = true;
                job.Note = serializeEntity.Note;
            }
            job.IsStarted = serializeEntity.IsStarted;
            return response;
        }

        /// <summary>
        /// A super-user edit of a job that does not use a template is applied with the same field
        /// rules as an edit on the ship.
        /// </summary>
        protected override bool SetFieldsOnEditingByImportInCompanyFromSuperUserNotTemplated(SerializableJob serializeEntity, PMS_Job job)
        {
            return SetFieldsOnEditingByImportInShip(serializeEntity, job);
        }

        /// <summary>
        /// The result is true if any lookup returned true, because error is OR-combined across the
        /// calls. Job type and responsible rank are resolved when adding, in the company module, or
        /// for a super-user edit of a non-template job. The responsible person is resolved only
        /// when adding or in the ship module. A link is written only when the helper sets its has
        /// flag, and the old copy is touched only when it is not null.
        /// </summary>
        protected override bool CheckAndSetOptionalComplexProperty(SerializableJob serializeEntity, PMS_Job entity)
        {
            bool error = false;
            bool isCopyChanged = false;
            PMS_Job_OldCopy job_OldCopy = (PMS_Job_OldCopy)entity.OldCopy;

            ComplexFieldHelper fieldHelper = new ComplexFieldHelper(DbImportManager);
            if (serializeEntity.ChangeInfo.IsAdding || AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company || (serializeEntity.ChangeInfo.IsModifiedBySuperUser && !entity.IsUseTemplate))
            {
                bool hasJobType;
                int? idJobType = entity.IdJobType;
                // The current id is passed by ref so the helper can replace it from the serialized
                // local or outer id; the code applies the value only when the out flag is set.
                error = fieldHelper.CheckComplexField<PMS_JobType>(ref idJobType, out hasJobType, serializeEntity.IdJobType, serializeEntity.IdJobTypeOuter);
                if (hasJobType)
                {
                    if (job_OldCopy != null && job_OldCopy.Set_IdJobType(idJobType))
                        isCopyChanged = true;
                    entity.IdJobType = idJobType;
                }

                bool hasResponsibleRank = false;
                int? idResponsibleRank = entity.IdResponsibleRank;
                error |= fieldHelper.CheckComplexField<Rank>(ref idResponsibleRank, out hasResponsibleRank, serializeEntity.IdResponsibleRank, serializeEntity.IdResponsibleRankOuter);
                if (hasResponsibleRank)
                {
                    if (job_OldCopy != null && job_OldCopy.Set_IdResponsibleRank(idResponsibleRank))
                        isCopyChanged = true;
                    entity.IdResponsibleRank = idResponsibleRank;
                }
            }
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship || serializeEntity.ChangeInfo.IsAdding)
            {
                bool hasResponsible = false;
                int? idResponsible = entity.IdResponsible;
                error |= fieldHelper.CheckComplexField<Person>(ref idResponsible, out hasResponsible, serializeEntity.IdResponsible, serializeEntity.IdResponsibleOuter);
                if (hasResponsible)
                {
                    // The old copy keeps no responsible person (its table has no such column).
                    entity.IdResponsible = idResponsible;
                }
            }
            // This can only raise the flag: if FormCopy already set it, it stays true whatever
            // isCopyChanged is.
            entity.ChangeInfo.IsOldCopyNonEmpty = entity.ChangeInfo.IsOldCopyNonEmpty ? true : isCopyChanged;
            return error;
        }

        /// <summary>
        /// Only new jobs are checked; a modification returns true without any lookup.
        /// </summary>
        protected override bool CheckRequiredComplexProperty(SerializableJob serializeEntity, PMS_Job entity)
        {
            ComplexFieldHelper fieldHelper = new ComplexFieldHelper(DbImportManager);
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                bool hasObject;
                // An IdObject of 0 is treated as no object, so the helper gets null instead of 0.
                int? idObject = (entity.IdObject != 0) ? (int?)entity.IdObject : null;
                // When the lookup returns true the new job is not kept: a remove command dated by
                // the import arguments is queued for it, and false is returned.
                if (fieldHelper.CheckComplexField<PMS_Object>(ref idObject, out hasObject, serializeEntity.IdObject, serializeEntity.IdObjectOuter))
                {
                    CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
                    return false;
                }
                else if (hasObject)
                    entity.IdObject = idObject.Value;
            }
            
            return true;
        }
    }
}
