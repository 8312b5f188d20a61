/*
 * Converts job statistic settings in both directions for the exchange package. On export, the two
 * period-of-data-input values are copied into serializable records, and the add and edit
 * properties point at the package's JobStatisticSettingsToAdd and JobStatisticSettingsToModify
 * lists. On import, the same two lists are read back, new entities are created empty, and the same
 * two values are written both into new rows and into rows being modified. Both directions carry
 * exactly these two fields, so any new field must be added to SetFields, SetFieldsInNewEntity and
 * ModifyFields together.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.Export;
using DBServices.EI.Import;
using ImportExport.Managers.Import;
using DBServices.PMS.Job;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    /// <summary>
    /// Export side: turns PMS_JobStatisticSetting rows into package records.
    /// </summary>
    public class JobStatisticSettingToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<PMS_JobStatisticSetting, SerializableJobStatisticSetting>
    {
        public JobStatisticSettingToSerializeConverter() { }

        public JobStatisticSettingToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        {
        }

        protected override List<SerializableJobStatisticSetting> Package_ListForAdd
        {
            get { return Package.JobStatisticSettingsToAdd; }
            set { Package.JobStatisticSettingsToAdd = value; }
        }

        protected override List<SerializableJobStatisticSetting> Package_ListForEdit
        {
            get { return Package.JobStatisticSettingsToModify; }
            set { Package.JobStatisticSettingsToModify = value; }
        }

        protected override void SetFields(SerializableJobStatisticSetting serializableEntity, PMS_JobStatisticSetting entity)
        {
            serializableEntity.PeriodOfJobDataInputInDays = entity.PeriodOfJobDataInputInDays;
            serializableEntity.PeriodOfJobDataInputInPercent = entity.PeriodOfJobDataInputInPercent;
        }
    }
    
    /// <summary>
    /// Import side: turns package records back into PMS_JobStatisticSetting rows.
    /// </summary>
    public class JobStatisticSettingFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableJobStatisticSetting, PMS_JobStatisticSetting>
    {
        
        public JobStatisticSettingFromSerializeConverter() { }

        public JobStatisticSettingFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        {
 
        }

        protected override List<SerializableJobStatisticSetting> AddedList
        {
            // ToList returns a new list on every read, so changes to the returned list leave the
            // package list unchanged; a null package list makes ToList throw.
            get { return Package.JobStatisticSettingsToAdd.ToList(); }
    }

        protected override List<SerializableJobStatisticSetting> ModifiedList
        {
            get { return Package.JobStatisticSettingsToModify.ToList(); }
        }

        protected override PMS_JobStatisticSetting CreateDbEntity()
        {
            return new PMS_JobStatisticSetting();
        }

        /// <summary>
        /// A new entity gets the same two values as a modified one in ModifyFields, so an added row
        /// and an updated row end up identical.
        /// </summary>
        protected override void SetFieldsInNewEntity(SerializableJobStatisticSetting serializeEntity, PMS_JobStatisticSetting entity)
        {
            entity.PeriodOfJobDataInputInDays = serializeEntity.PeriodOfJobDataInputInDays;
            entity.PeriodOfJobDataInputInPercent = serializeEntity.PeriodOfJobDataInputInPercent;
        }

        protected override void ModifyFields(SerializableJobStatisticSetting serializeEntity, PMS_JobStatisticSetting entity)
        {
            entity.PeriodOfJobDataInputInDays = serializeEntity.PeriodOfJobDataInputInDays;
            entity.PeriodOfJobDataInputInPercent = serializeEntity.PeriodOfJobDataInputInPercent;
        }
    }
}
