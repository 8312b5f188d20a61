/*
 * Turns a ShipSetting entity into its serializable form for an export package. It gives the
 * company-managed converter base the two package lists that hold ship settings to add and to
 * modify, and copies Prefix, the only field this class sets itself.
 */
using System.Collections.Generic;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;
using DBServices.EI.Export;

namespace ImportExport.Managers.Converters
{
    public class ShipSettingToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<ShipSetting, SerializableShipSetting>
    {
        public ShipSettingToSerializeConverter() { }

        public ShipSettingToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        /// <summary>
        /// Ship settings to add are read from and written back to the package's ShipSettingsToAdd
        /// list, so the package object must be assigned before these accessors are used.
        /// </summary>
        protected override List<SerializableShipSetting> Package_ListForAdd
        {
            get
            {
                return Package.ShipSettingsToAdd;
            }
            set
            {
                Package.ShipSettingsToAdd = value;
            }
        }

        protected override List<SerializableShipSetting> Package_ListForEdit
        {
            get
            {
                return Package.ShipSettingsToModify;
            }
            set
            {
                Package.ShipSettingsToModify = value;
            }
        }

        /// <summary>
        /// Only Prefix is copied here; other fields of the serializable object get no value from
        /// this method.
        /// </summary>
        protected override void SetFields(SerializableShipSetting serializableEntity, ShipSetting entity)
        {
            serializableEntity.Prefix = entity.Prefix;
        }
    }
}
