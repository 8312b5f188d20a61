/*
 * Converts company settings, Prefix and IsHideFullPath, between the database entity
 * PMS_CompanySetting and its serializable form inside a package. The export converter writes into
 * the package's add and modify lists. The import converter reads those lists and creates new
 * entities with both fields. It applies edits only in a ship module, and after its step it clears
 * Module's company settings when the module is of ship type.
 */
using System.Collections.Generic;
using BaseLib;
using DBServices.EI.Export;
using DBServices.EI.Import;
using DBServices.PMS;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using System.Linq;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class CompanySettingToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<PMS_CompanySetting, SerializableCompanySetting>
    {
        public CompanySettingToSerializeConverter() { }

        public CompanySettingToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package){}

        protected override List<SerializableCompanySetting> Package_ListForAdd
        {
            get { return Package.CompanySettingsToAdd; }
            set { Package.CompanySettingsToAdd = value; }
        }

        protected override List<SerializableCompanySetting> Package_ListForEdit
        {
            get { return Package.CompanySettingsToModify; }
            set { Package.CompanySettingsToModify = value; }
        }        

        /// <summary>
        /// Import copies these same two fields back, so Prefix and IsHideFullPath survive the round
        /// trip.
        /// </summary>
        protected override void SetFields(SerializableCompanySetting serializableEntity, PMS_CompanySetting entity)
        {
            serializableEntity.Prefix = entity.Prefix;
            serializableEntity.IsHideFullPath = entity.IsHideFullPath;
         }
    }

    public class CompanySettingFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializableCompanySetting, PMS_CompanySetting>
    {
        public CompanySettingFromSerializeConverter() { }

        public CompanySettingFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args) {}

        protected override List<SerializableCompanySetting> AddedList
        {
            // ToList returns a new list, so changes to the returned list leave the package's own
            // list unchanged.
            get { return Package.CompanySettingsToAdd.ToList(); }
        }

        protected override List<SerializableCompanySetting> ModifiedList
        {
            get { return Package.CompanySettingsToModify.ToList(); }
        }

        protected override PMS_CompanySetting CreateDbEntity()
        {
            return new PMS_CompanySetting();
        }

        /// <summary>
        /// New entities always receive both fields whatever the module type; only edits to existing
        /// entities are limited to the ship module.
        /// </summary>
        protected override void SetFieldsInNewEntity(SerializableCompanySetting serializeEntity, PMS_CompanySetting entity)
        {
            entity.Prefix = serializeEntity.Prefix;
            entity.IsHideFullPath = serializeEntity.IsHideFullPath;
        }

        protected override void ModifyFields(SerializableCompanySetting serializeEntity, PMS_CompanySetting entity)
        {
            //Обновляем или добавляем только если это судовой модуль
            if (AppManager.CommonInfo.Module_IsShip)
            {
                entity.Prefix = serializeEntity.Prefix;
                entity.IsHideFullPath = serializeEntity.IsHideFullPath;
            }
        }

        /// <summary>
        /// This checks Module_IsTypeShip, which is a separate flag from the Module_IsShip test in
        /// ModifyFields.
        /// </summary>
        protected override void AfterStepExecuted()
        {
            if (AppManager.CommonInfo.Module_IsTypeShip) Module.CompanySettingsClear();
        }
    }
}
