/*
 * Converts requisition departments in both directions for the exchange package. On export, each
 * department's name and active flag go into a serializable record, and the add and edit properties
 * point at the package's RequisitionDepartmentsToAdd and RequisitionDepartmentsToModify lists. On
 * import, the same two lists are read back, an empty PMS_RequisitionDepartment is created for each
 * added record, and name and active flag are copied into new and modified rows alike. A field
 * added to the department must be handled in SetFields, SetFieldsInNewEntity and ModifyFields to
 * survive the round trip.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.Export;
using DBServices.EI.Import;
using ImportExport.Managers.Import;
using DBServices.PMS.Requisition;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    /// <summary>
    /// Export side: department rows become package records holding only Name and IsActive.
    /// </summary>
    public class PMS_RequisitionDepartmentToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<PMS_RequisitionDepartment, SerializablePMS_RequisitionDepartment>
    {
        public PMS_RequisitionDepartmentToSerializeConverter() { }

        public PMS_RequisitionDepartmentToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        {
        }

        protected override List<SerializablePMS_RequisitionDepartment> Package_ListForAdd
        {
            get { return Package.RequisitionDepartmentsToAdd; }
            set { Package.RequisitionDepartmentsToAdd = value; }
        }

        protected override List<SerializablePMS_RequisitionDepartment> Package_ListForEdit
        {
            get { return Package.RequisitionDepartmentsToModify; }
            set { Package.RequisitionDepartmentsToModify = value; }
        }

        protected override void SetFields(SerializablePMS_RequisitionDepartment serializableEntity, PMS_RequisitionDepartment entity)
        {
            serializableEntity.Name = entity.Name;
            serializableEntity.IsActive = entity.IsActive;
        }

    }
    
    /// <summary>
    /// Import side: package records become department rows.
    /// </summary>
    public class PMS_RequisitionDepartmentFromSerializeConverter : ManagedByCompanyEntityFromSerializeConverter<SerializablePMS_RequisitionDepartment, PMS_RequisitionDepartment>
    {

        public PMS_RequisitionDepartmentFromSerializeConverter() { }

        public PMS_RequisitionDepartmentFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        {

        }


        protected override List<SerializablePMS_RequisitionDepartment> AddedList
        {
            // Each read builds a fresh copy with ToList, so edits to the result do not reach the
            // package; a null package list makes ToList throw.
            get { return Package.RequisitionDepartmentsToAdd.ToList(); }
        }

        protected override List<SerializablePMS_RequisitionDepartment> ModifiedList
        {
            get { return Package.RequisitionDepartmentsToModify.ToList(); }
        }

        protected override PMS_RequisitionDepartment CreateDbEntity()
        {
            return new PMS_RequisitionDepartment();
        }

        protected override void SetFieldsInNewEntity(SerializablePMS_RequisitionDepartment serializeEntity, PMS_RequisitionDepartment newEntity)
        {
            newEntity.Name = serializeEntity.Name;
            newEntity.IsActive = serializeEntity.IsActive;
        }

        /// <summary>
        /// Here the parameter named newEntity is the existing row being updated, not a freshly
        /// created one.
        /// </summary>
        protected override void ModifyFields(SerializablePMS_RequisitionDepartment serializeEntity, PMS_RequisitionDepartment newEntity)
        {
            newEntity.Name = serializeEntity.Name;
            newEntity.IsActive = serializeEntity.IsActive;
        }
    }
}
