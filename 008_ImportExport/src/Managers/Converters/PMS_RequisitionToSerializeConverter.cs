/*
 * Fills serializable spare requisitions from PMS_Requisition database records for export, pointing
 * the base converter at the package's add and modify lists through settable properties. SetFields
 * copies the plain fields. For each related lookup it sends both the local id and the related
 * record's IDOuter, which the importing converter passes together to ComplexFieldHelper.
 */
using System;
using System.Collections.Generic;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using DBServices.PMS.Requisition;

namespace ImportExport.Managers.Converters
{
    public class PMS_RequisitionToSerializeConverter : ManagedByTwoEntityToSerializeConverter<PMS_Requisition, SerializablePMS_SpareRequisition>
    {
        public PMS_RequisitionToSerializeConverter() { }

        public PMS_RequisitionToSerializeConverter(
            DBServices.EI.Export.ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        {
        }

        protected override List<SerializablePMS_SpareRequisition> Package_ListForAdd
        {
            get
            {
                return Package.SpareRequisitionsToAdd;
            }
            set
            {
                Package.SpareRequisitionsToAdd = value;
            }
        }

        protected override List<SerializablePMS_SpareRequisition> Package_ListForEdit
        {
            get
            {
                return Package.SpareRequisitionsToModify;
            }
            set
            {
                Package.SpareRequisitionsToModify = value;
            }
        }

        protected override void SetFields(SerializablePMS_SpareRequisition serializableEntity, PMS_Requisition dbEntity)
        {
                                   // The names are swapped on purpose: each ...Outer field
                                   // receives this database's own id, while each unsuffixed field
                                   // receives the related record's IDOuter.
                                   serializableEntity.IdRequisitionDepartmentOuter = dbEntity.IdRequisitionDepartment;
                                   // Department is dereferenced without a null check, unlike Type
                                   // and Destination below, which are read only when their id is
                                   // set and otherwise export null.
                                   serializableEntity.IdRequisitionDepartment = dbEntity.Department.IDOuter;
                                   serializableEntity.IdRequisitionTypeOuter = dbEntity.IdRequisitionType;
                                   serializableEntity.IdRequisitionType = dbEntity.IdRequisitionType != null ? (int?)dbEntity.Type.IDOuter : null;
                                   serializableEntity.IdRequisitionDestinationOuter = dbEntity.IdRequisitionDestination;
                                   serializableEntity.IdRequisitionDestination = dbEntity.IdRequisitionDestination != null ? (int?)dbEntity.Destination.IDOuter : null;
                                   serializableEntity.Description = dbEntity.Description;
                                   // Enums go out as ints and the importer casts them back.
                                   // ClosedDate is exported here, though the importer reads it
                                   // only when running as the company module.
                                   serializableEntity.Status = (int)dbEntity.Status;
                                   serializableEntity.Date = dbEntity.Date;
                                   serializableEntity.PerformToDate = dbEntity.PerformToDate;
                                   serializableEntity.ClosedDate = dbEntity.ClosedDate;
                                   serializableEntity.IsUrgent = dbEntity.IsUrgent;
                                   serializableEntity.CommentForShip = dbEntity.CommentForShip;
                                   serializableEntity.Kind = (int)dbEntity.Kind;
                                   serializableEntity.Port = dbEntity.Port;
                                   serializableEntity.CreatedByCompany = dbEntity.CreatedByCompany;
        }
    }
}
