/*
 * Job types move both ways through the package's JobTypesToAdd and JobTypesToModify lists. The
 * export converter copies the name and the replacement flag into them. The import converter reads
 * the same lists back and builds a new PMS_JobType for each added record. It rewrites an existing
 * one only in the company module. Any further job type field must be added on both sides and in
 * both lists.
 */
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices.EI.Export;
using DBServices.PMS;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    /// <summary>
    /// Exports job types managed by the company; the name and the replacement flag are exchanged.
    /// </summary>
    public class JobTypeToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<PMS_JobType, SerializableJobType>
    {
        public JobTypeToSerializeConverter() { }
        public JobTypeToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package) { }

        /// <summary>
        /// These two lists are the ones JobTypeFromSerializeConverter reads as AddedList and
        /// ModifiedList, so export and import stay paired.
        /// </summary>
        protected override List<SerializableJobType> Package_ListForAdd { get { return Package.JobTypesToAdd; } set { Package.JobTypesToAdd = value; } }
        protected override List<SerializableJobType> Package_ListForEdit { get { return Package.JobTypesToModify; } set { Package.JobTypesToModify = value; } }

        protected override void SetFields(SerializableJobType serializableEntity, PMS_JobType entity)
        {
            serializableEntity.Name = entity.Name;
            serializableEntity.IsReplacement = entity.IsReplacement;
        }
    }

    public class JobTypeFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableJobType, PMS_JobType>
    {
        public JobTypeFromSerializeConverter() { }
        public JobTypeFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args) : base(package, dbImportManager, args) { }

        /// <summary>
        /// ToList hands the base a copy of the package list, so changes to the returned list do not
        /// reach the package; a null package list throws here.
        /// </summary>
        protected override List<SerializableJobType> AddedList { get { return Package.JobTypesToAdd.ToList(); } }
        protected override List<SerializableJobType> ModifiedList { get { return Package.JobTypesToModify.ToList(); } }

        protected override PMS_JobType CreateDbEntity() { return new PMS_JobType(); }

        /// <summary>
        /// A new job type takes both fields in every module; only edits of existing job types
        /// depend on the module.
        /// </summary>
        protected override void SetFieldsInNewEntity(SerializableJobType serializeEntity, PMS_JobType entity)
        {
            entity.Name = serializeEntity.Name;
            entity.IsReplacement = serializeEntity.IsReplacement;
        }

        /// <summary>
        /// As for partitions, only the company module applies edits of existing job types.
        /// </summary>
        protected override void ModifyFields(SerializableJobType serializeEntity, PMS_JobType newEntity)
        {
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
            {
                newEntity.Name = serializeEntity.Name;
                newEntity.IsReplacement = serializeEntity.IsReplacement;
            }
        }
    }
}
