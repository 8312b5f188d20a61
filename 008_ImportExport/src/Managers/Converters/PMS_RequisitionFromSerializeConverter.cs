/*
 * Turns imported serializable spare requisitions into PMS_Requisition database records, handing
 * the base converter the package's lists of added and modified items. A new record gets every
 * plain field copied, but takes its ship id from the import arguments. An update copies only the
 * fields that the running module (company or ship) is meant to change. Related lookups go through
 * ComplexFieldHelper: type and destination are optional, department is required, and a resolved id
 * is written back only when the helper reports a change.
 */
using System.Collections.Generic;
using BaseLib;
using DBServices.EI.Import;
using ImportExport.Managers.Import;
using DBServices;
using ImportExport.SerializableEntities;
using DBServices.PMS.Requisition;
using DBServices.PMS;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class PMS_RequisitionFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializablePMS_SpareRequisition, PMS_Requisition>
    {
        public PMS_RequisitionFromSerializeConverter() { }

        public PMS_RequisitionFromSerializeConverter(
            SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        {
            // Set only in the constructor that receives a package; the parameterless constructor
            // leaves it untouched here.
            UseChangeNotification = true;
        }

        protected override List<SerializablePMS_SpareRequisition> AddedList
        {
            get { return Package.SpareRequisitionsToAdd; }
        }

        protected override List<SerializablePMS_SpareRequisition> ModifiedList
        {
            get { return Package.SpareRequisitionsToModify; }
        }

        protected override PMS_Requisition CreateDbEntity()
        {
            return new PMS_Requisition();
        }

        protected override void SetFieldsInNewEntity(SerializablePMS_SpareRequisition serializeEntity, PMS_Requisition entity)
        {
            entity.Description = serializeEntity.Description;
            // Status and Kind arrive as integers and are cast back to their enums, mirroring the
            // int casts made on export.
            entity.Status = (RequisitionStatus)serializeEntity.Status;
            entity.Date = serializeEntity.Date;
            entity.PerformToDate = serializeEntity.PerformToDate;
            entity.IsUrgent = serializeEntity.IsUrgent;
            // The ship comes from the import arguments, not from the serialized item, so a new
            // requisition belongs to the ship this import runs for.
            entity.IdShip = ImportArgs.ShipId;
            entity.Kind = (RequisitionKind)serializeEntity.Kind;
            entity.Port = serializeEntity.Port;
            entity.CreatedByCompany = serializeEntity.CreatedByCompany;
            entity.CommentForShip = serializeEntity.CommentForShip;
        }

        protected override void ModifyFields(SerializablePMS_SpareRequisition serializeEntity, PMS_Requisition newChangingEntity)
        {
            // The two module checks are separate ifs. The company side accepts status and closed
            // date, the ship side accepts due date, status and the comment for the ship, and all
            // other fields of an existing record stay as they are.
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
            {
                newChangingEntity.Status = (RequisitionStatus)serializeEntity.Status;
                newChangingEntity.ClosedDate = serializeEntity.ClosedDate;
            }
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
            {
                newChangingEntity.PerformToDate = serializeEntity.PerformToDate;
                newChangingEntity.Status = (RequisitionStatus)serializeEntity.Status;
                newChangingEntity.CommentForShip = serializeEntity.CommentForShip;
            }
        }

        protected override bool CheckAndSetOptionalComplexProperty(SerializablePMS_SpareRequisition serializeEntity, PMS_Requisition checkedEntity)
        {
            bool result = false;

            ComplexFieldHelper helper = new ComplexFieldHelper(DbImportManager);

            int? idRequisitionType = checkedEntity.IdRequisitionType;
            bool isModify;
            // isModify tells whether the helper changed the id; the entity is assigned only when
            // it did.
            result = helper.CheckComplexField<PMS_RequisitionType>(ref idRequisitionType, out isModify, 
                serializeEntity.IdRequisitionType, serializeEntity.IdRequisitionTypeOuter);
            if (isModify)
                checkedEntity.IdRequisitionType = idRequisitionType;

            int? idRequisitionDestination=checkedEntity.IdRequisitionDestination;
            // The results are combined with OR, so the method returns true if either the type
            // check or the destination check returned true.
            result |= helper.CheckComplexField<PMS_RequisitionDestination>(ref idRequisitionDestination, out isModify,
                serializeEntity.IdRequisitionDestination, serializeEntity.IdRequisitionDestinationOuter);
            if (isModify)
                checkedEntity.IdRequisitionDestination = idRequisitionDestination;

            return result;
        }

        protected override bool CheckRequiredComplexProperty(SerializablePMS_SpareRequisition serializeEntity, PMS_Requisition checkedEntity)
        {
            ComplexFieldHelper helper = new ComplexFieldHelper(DbImportManager);
            // The department id is a plain int on the entity, so a value of 0 is passed to the
            // helper as null.
            int? idRequisitionDepartment = checkedEntity.IdRequisitionDepartment != 0 
                ? (int?)checkedEntity.IdRequisitionDepartment
                : null;
            bool isModify = false;
            // The helper's result is inverted here, so true from the helper makes this method
            // return false, whereas the optional check returns its result unchanged.
            if (helper.CheckComplexField<PMS_RequisitionDepartment>(ref idRequisitionDepartment, out isModify,
                serializeEntity.IdRequisitionDepartment, serializeEntity.IdRequisitionDepartmentOuter))
                return false;
            else
            {
                if (isModify)
                    checkedEntity.IdRequisitionDepartment = idRequisitionDepartment.Value;
            }

            return true;
        }
    }
}
