/*
 * Imports job order items from the package's JobOrderItemsToAdd and JobOrderItemsToModify. A new
 * item takes its number, status and note. A modified item takes a different set of fields
 * depending on whether the program runs as the ship module or the company module. Before saving,
 * the requisition link is resolved for every item and the job link only for added items; a failed
 * lookup rejects the item.
 */
using DBServices.EI.Import;
using DBServices.PMS.Requisition;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using System.Collections.Generic;
using DBServices.PMS;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    public class PMS_JobOrderItemFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializablePMS_JobOrderItem, PMS_JobOrderItem>
    {
        public PMS_JobOrderItemFromSerializeConverter() { }

        public PMS_JobOrderItemFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        {
            UseChangeNotification = true;
        }

        protected override List<SerializablePMS_JobOrderItem> AddedList
        {
            get { return Package.JobOrderItemsToAdd; }
        }

        protected override List<SerializablePMS_JobOrderItem> ModifiedList
        {
            get { return Package.JobOrderItemsToModify; }
        }
        
        protected override PMS_JobOrderItem CreateDbEntity()
        {
            return new PMS_JobOrderItem();
        }

        protected override void SetFieldsInNewEntity(SerializablePMS_JobOrderItem serializeEntity, PMS_JobOrderItem entity)
        {
            
            entity.Number = serializeEntity.Number;

            // A null status stays null, and other values are cast to OrderItemStatus without a
            // range check.
            entity.Status = (OrderItemStatus?)serializeEntity.Status;
            entity.Note = serializeEntity.Note;  
        }

        /// <summary>
        /// On a ship, the status, note, closed number and port are taken. At the company, the
        /// confirm number, status and comment for ship are taken. In any other module nothing
        /// changes.
        /// </summary>
        protected override void ModifyFields(SerializablePMS_JobOrderItem serializeEntity, PMS_JobOrderItem newChangingEntity)
        {
            if (BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Ship)
            {
                newChangingEntity.Status = (OrderItemStatus?)serializeEntity.Status;
                newChangingEntity.Note = serializeEntity.Note;

                newChangingEntity.NumberClosed = serializeEntity.NumberClosed;
                
                //модифицируется пока с корабля
                newChangingEntity.Port = serializeEntity.Port;
            }

            if (BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company)
            {

                newChangingEntity.NumberConfirm = serializeEntity.NumberConfirm;
                newChangingEntity.Status = (OrderItemStatus?)serializeEntity.Status;
                newChangingEntity.CommentForShip = serializeEntity.CommentForShip;
            }
        }

        protected override bool CheckRequiredComplexProperty(SerializablePMS_JobOrderItem serializeEntity, PMS_JobOrderItem checkedEntity)
        {
            ComplexFieldHelper complexFieldHelper = new ComplexFieldHelper(DbImportManager);
            int? innerId;
            bool isChanged;

            // An id of 0 or null counts as no link. As set on export, IdRequisition carries the
            // requisition's IDOuter and IdRequisitionOuter carries the sender's own id. A true
            // result from CheckComplexField means the check failed.
            innerId = (checkedEntity.IdRequisition == 0 || checkedEntity.IdRequisition == null) ? null : checkedEntity.IdRequisition;
            isChanged = false;
            if (complexFieldHelper.CheckComplexField<PMS_Requisition>(ref innerId, out isChanged, serializeEntity.IdRequisition, serializeEntity.IdRequisitionOuter))
            {
                return false;
            }
            if (isChanged)
            {
                checkedEntity.IdRequisition = innerId.Value;
            }

            if (serializeEntity.ChangeInfo.IsAdding)
            {
                // The job is looked up by the sender's IdJobOuter alone, with no inner id. For
                // modified items, IdJob is neither checked nor changed.
                innerId = null;
                isChanged = false;
                if (complexFieldHelper.CheckComplexField<DBServices.PMS.PMS_Job>(ref innerId, out isChanged, null, serializeEntity.IdJobOuter))
                {
                    return false;
                }
                if (isChanged)
                {
                    checkedEntity.IdJob = innerId.Value;
                }
            }            

            return true;
        }
    }
}
