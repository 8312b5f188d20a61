/*
 * Imports ship settings from a packet. New settings take their prefix from the packet and their
 * ship id from the import arguments. Modified settings take only the prefix. After the import
 * step, a ship-side installation reloads the current ship's settings.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using BaseLib;

namespace ImportExport.Managers.Converters
{
    /// <summary>
    /// конвертер сериализированного объекта ShipSetting в сущность БД
    /// </summary>
    public class ShipSettingFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter <SerializableShipSetting, ShipSetting>
    {
        public ShipSettingFromSerializeConverter() { }

        public ShipSettingFromSerializeConverter(SerializablePackage package, DBServices.EI.Import.ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        { }

        protected override List<SerializableShipSetting> AddedList
        {
            get { return Package.ShipSettingsToAdd.ToList(); }
        }

        protected override List<SerializableShipSetting> ModifiedList
        {
            get { return Package.ShipSettingsToModify.ToList(); }
        }

        protected override DBServices.UsualEntity.ShipSetting CreateDbEntity()
        {
            return new ShipSetting();
        }

        protected override void SetFieldsInNewEntity(SerializableShipSetting serializeEntity, ShipSetting entity)
        {
            entity.Prefix = serializeEntity.Prefix;
            // The ship id comes from the import arguments, not from the packet, so the setting
            // attaches to the ship being imported into.
            entity.IdShip = ImportArgs.ShipId;            
        }

        protected override void ModifyFields(SerializableShipSetting serializeEntity, ShipSetting newEntity)
        {
            newEntity.Prefix = serializeEntity.Prefix;          
        }

        protected override void AfterStepExecuted()
        {
            // Without this reload, the running ship module would keep its previously loaded prefix
            // until its settings were read again.
            if (AppManager.CommonInfo.Module_IsTypeShip)
                Shared.CurrentShipManager.UpdateSettings();
        }
    }
}
