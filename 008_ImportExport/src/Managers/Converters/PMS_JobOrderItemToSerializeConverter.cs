/*
 * Exports job order items into the package's JobOrderItemsToAdd and JobOrderItemsToModify, which
 * the list properties read and replace directly.
 */
using System.Collections.Generic;
using DBServices.PMS.Requisition;
using ImportExport.SerializableEntities;
using DBServices.EI.Export;

namespace ImportExport.Managers.Converters
{
    public class PMS_JobOrderItemToSerializeConverter : ManagedByTwoEntityToSerializeConverter<PMS_JobOrderItem, SerializablePMS_JobOrderItem>
    {

        public PMS_JobOrderItemToSerializeConverter() { }

        public PMS_JobOrderItemToSerializeConverter(ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package) { }

        protected override List<SerializablePMS_JobOrderItem> Package_ListForAdd
        {
            get
            {
                return Package.JobOrderItemsToAdd;
            }
            set
            {
                Package.JobOrderItemsToAdd = value;
            }
        }

        protected override List<SerializablePMS_JobOrderItem> Package_ListForEdit
        {
            get
            {
                return Package.JobOrderItemsToModify;
            }
            set
            {
                Package.JobOrderItemsToModify = value;
            }
        }

        protected override void SetFields(SerializablePMS_JobOrderItem serializableEntity, PMS_JobOrderItem dbEntity)
        {
            // Only the sender's own job id is sent, and the import side resolves the job from it
            // when an item is added.
            serializableEntity.IdJobOuter = dbEntity.IdJob;

            // The item must have a requisition: a null IdRequisition fails the cast, and
            // Requisition is read for its IDOuter. The local id goes into the Outer field and the
            // requisition's IDOuter into IdRequisition.
            serializableEntity.IdRequisitionOuter = (int)dbEntity.IdRequisition;
            serializableEntity.IdRequisition = dbEntity.Requisition.IDOuter;

            serializableEntity.Number = dbEntity.Number;
            serializableEntity.NumberConfirm = dbEntity.NumberConfirm;
            serializableEntity.NumberClosed = dbEntity.NumberClosed;
            // The enum is sent as an int, and null stays null.
            serializableEntity.Status = (int?)dbEntity.Status;
            serializableEntity.Note = dbEntity.Note;
            serializableEntity.CommentForShip = dbEntity.CommentForShip;
            
            serializableEntity.Port = dbEntity.Port;
        }
    }
}
