/*
 * Maps the requisition types in an imported package onto database requisition type entities. It
 * gives the base converter the package's add and modify lists and a factory for blank entities. It
 * also says which fields to copy, which are the name and the active flag.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.PMS.Requisition;
using ImportExport.Managers.Converters.FileContentConverter;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public class PMS_RequisitionTypeFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializablePMS_RequisitionType, PMS_RequisitionType>
    {
        public PMS_RequisitionTypeFromSerializeConverter() { }

        public PMS_RequisitionTypeFromSerializeConverter(SerializablePackage package, DBServices.EI.Import.ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        {
        }

        /// <summary>
        /// ToList builds a new list on each read, so changes made to the returned list never reach
        /// the package.
        /// </summary>
        protected override List<SerializablePMS_RequisitionType> AddedList
        {
            get
            {
                return Package.RequisitionTypesToAdd.ToList();
            }
        }

        protected override List<SerializablePMS_RequisitionType> ModifiedList
        {
            get
            {
                return Package.RequisitionTypesToModify.ToList();
            }
        }

        protected override PMS_RequisitionType CreateDbEntity()
        {
            return new PMS_RequisitionType();
        }

        protected override void SetFieldsInNewEntity(SerializablePMS_RequisitionType serializeEntity, PMS_RequisitionType newEntity)
        {
            newEntity.Name = serializeEntity.Name;
            newEntity.IsActive = serializeEntity.IsActive;
        }

        /// <summary>
        /// Copies exactly the same two fields as SetFieldsInNewEntity. A field added to the package
        /// type reaches both new and existing rows only when both methods copy it.
        /// </summary>
        protected override void ModifyFields(SerializablePMS_RequisitionType serializeEntity, PMS_RequisitionType newEntity)
        {
            newEntity.Name = serializeEntity.Name;
            newEntity.IsActive = serializeEntity.IsActive;
        }
    }
}
