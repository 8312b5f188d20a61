/*
 * Convert job plans between database entities and their package form. Plans go out through
 * separate add and modify lists and come back through both. On import, the date, result and extra
 * info of an existing plan are overwritten only when the program runs as the Company module. The
 * link to the job is resolved only for new plans, and a missing job rejects the plan. The
 * responsible person is checked on every import. The job order item is looked up only for new
 * plans.
 */
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices.PMS.Requisition;
using DBServices.EI.Export;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportExport.ViewModels;
using DBServices.EI.Import;
using DBServices.UsualEntity;
using DBServices.PMS;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class JobPlanToSerializeConverter : ManagedByTwoEntityToSerializeConverter<PMS_JobPlan,SerializableJobPlan>
    {
        public JobPlanToSerializeConverter() { }

        public JobPlanToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package) { }

        protected override List<SerializableJobPlan> Package_ListForAdd
        {
            get { return Package.JobPlansToAdd; }
            set { Package.JobPlansToAdd = value; }
        }

        protected override List<SerializableJobPlan> Package_ListForEdit
        {
            get { return Package.JobPlansToModify; }
            set { Package.JobPlansToModify = value; }
        }

        protected override void SetFields(SerializableJobPlan serializableEntity, PMS_JobPlan entity)
        {
            // The job id follows the same crosswise order as the other converters: the local id
            // goes into the Outer field, and the job's IDOuter goes into the plain field. Job must
            // be loaded.
            serializableEntity.IdJobOuter = entity.IdJob;
            serializableEntity.IdJob = entity.Job.IDOuter;

            // The responsible person and job order item travel only as Outer ids. Import resolves
            // them with a null plain id.
            serializableEntity.IdResponsibleOuter = entity.IdResponsible;
            serializableEntity.IdJobOrderItemOuter = entity.IdJobOrderItem;

            serializableEntity.PlanDate = entity.PlanDate;
            serializableEntity.Result = entity.Result;
            serializableEntity.AdditionalInfo = entity.AdditionalInfo;
        }
    }

    public class JobPlanFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializableJobPlan, PMS_JobPlan>
    {

        public JobPlanFromSerializeConverter() { }

        public JobPlanFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args) : base(package, dbImportManager, args) { }

        protected override List<SerializableJobPlan> AddedList
        {
            get { return Package.JobPlansToAdd.ToList(); }
        }

        protected override List<SerializableJobPlan> ModifiedList
        {
            get { return Package.JobPlansToModify.ToList(); }
        }

        protected override PMS_JobPlan CreateDbEntity()
        {
            return new PMS_JobPlan();
        }

        protected override void SetFieldsInNewEntity(SerializableJobPlan serializeEntity, PMS_JobPlan entity)
        {
            entity.PlanDate = serializeEntity.PlanDate;
            entity.Result = serializeEntity.Result;
            entity.AdditionalInfo = serializeEntity.AdditionalInfo;
        }

        protected override void ModifyFields(SerializableJobPlan serializeEntity, PMS_JobPlan modifiedEntity)
        {
            // In any other module, modified plans keep their local values, and import leaves those
            // three fields as they are.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
            {
                modifiedEntity.PlanDate = serializeEntity.PlanDate;
                modifiedEntity.Result = serializeEntity.Result;
                modifiedEntity.AdditionalInfo = serializeEntity.AdditionalInfo;
            }
        }

        protected override bool CheckAndSetOptionalComplexProperty(SerializableJobPlan serializeEntity, PMS_JobPlan checkedEntity)
        {
            var changeHelper = new ComplexFieldHelper(DbImportManager);
            bool isEntityChanged = false;
            // Starts from the entity's current responsible id. It is replaced only when the helper
            // reports a change.
            int? idResponsible = checkedEntity.IdResponsible;
            bool isResponsibleChanged = false;
            isEntityChanged = changeHelper.CheckComplexField<Person>(
                ref idResponsible, out isResponsibleChanged, null, serializeEntity.IdResponsibleOuter);
            if (isResponsibleChanged) checkedEntity.IdResponsible = idResponsible;

            // The job order item is resolved only for new plans, always starting from null. The
            // helper's return value for this call is ignored.
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                int? idJobOrderItem = null;
                bool isJobOrderItemChanged;
                changeHelper.CheckComplexField<PMS_JobOrderItem>(
                    ref idJobOrderItem, out isJobOrderItemChanged, null,
                    serializeEntity.IdJobOrderItemOuter);
                if (isJobOrderItemChanged) checkedEntity.IdJobOrderItem = idJobOrderItem;
            }
            // The result reflects only the responsible-person check, not the job order item.
            return isEntityChanged;
        }

        protected override bool CheckRequiredComplexProperty(SerializableJobPlan serializeEntity, PMS_JobPlan checkedEntity)
        {
            var changeHelper = new ComplexFieldHelper(DbImportManager);

            if (serializeEntity.ChangeInfo.IsAdding)
            {
                // For new plans, a zero IdJob is treated as unset. For example, a fresh plan with
                // IdJob 0 enters the helper as null and gets the resolved id if a change is
                // reported.
                int? IdJob = checkedEntity.IdJob == default(int) ? default(int?) : checkedEntity.IdJob;
                bool isIdJobChanged;
                // True from the helper means the job was not found, so the plan fails the required
                // check. Existing plans skip this check and always pass.
                if (changeHelper.CheckComplexField<PMS_Job>(ref IdJob, out isIdJobChanged, serializeEntity.IdJob, serializeEntity.IdJobOuter)) return false;

                if (isIdJobChanged) checkedEntity.IdJob = IdJob.Value;
            }
            return true;
        }
    }
}
