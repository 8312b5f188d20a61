/*
 * Writes requisition types into the package's add and modify lists for export, copying only the
 * name and active flag.
 */
using System.Collections.Generic;
using DBServices.PMS.Requisition;
using DBServices.EI.Export;
using ImportExport.SerializableEntities;
using DBServices.EI.Import;

namespace ImportExport.Managers.Converters
{
    public class PMS_RequisitionTypeToSerializeConverter : ManagedByCompanyEntityToSerializeConverter<PMS_RequisitionType, SerializablePMS_RequisitionType>
    {
        public PMS_RequisitionTypeToSerializeConverter() { }

        public PMS_RequisitionTypeToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package) { }

        protected override List<SerializablePMS_RequisitionType> Package_ListForAdd
        {
            get { return Package.RequisitionTypesToAdd; }
            set { Package.RequisitionTypesToAdd = value; }

        }
        
        protected override List<SerializablePMS_RequisitionType> Package_ListForEdit
        {
            get { return Package.RequisitionTypesToModify; }
            set { Package.RequisitionTypesToModify = value; }
        }
        
        /// <summary>
        /// Only Name and IsActive are copied. Company ownership and change data are left to the
        /// base converter.
        /// </summary>
        protected override void SetFields(SerializablePMS_RequisitionType serializableEntity, PMS_RequisitionType entity)
        {
            serializableEntity.Name = entity.Name;
            serializableEntity.IsActive = entity.IsActive;
        }
    }
}
