/*
 * Spare order items travel between ship and office through the package's SpareOrderItemsToAdd and
 * SpareOrderItemsToModify lists. Export writes each item with its requisition, spare and object
 * ids in both forms, plus its quantities, dates, status and texts. Import creates a new item from
 * the ordering fields only, and later updates copy just the fields the sending side manages.
 * CheckRequiredComplexProperty maps the three references to local ids and turns the item down when
 * a mapping fails.
 */
using System.Collections.Generic;
using DBServices;
using DBServices.EI.Export;
using DBServices.PMS;
using DBServices.PMS.Requisition;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    /// <summary>
    /// Exports spare order items of requisitions, each with its requisition, spare and object by
    /// both ids, as the job order items are.
    /// </summary>
    public class PMS_SpareOrderItemToSerializeConverter : ManagedByTwoEntityToSerializeConverter<PMS_SpareOrderItem, SerializablePMS_SpareOrderItem>
    {
        public PMS_SpareOrderItemToSerializeConverter() { }
        public PMS_SpareOrderItemToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package) { }

        protected override List<SerializablePMS_SpareOrderItem> Package_ListForAdd { get { return Package.SpareOrderItemsToAdd; } set { Package.SpareOrderItemsToAdd = value; } }
        protected override List<SerializablePMS_SpareOrderItem> Package_ListForEdit { get { return Package.SpareOrderItemsToModify; } set { Package.SpareOrderItemsToModify = value; } }

        protected override void SetFields(SerializablePMS_SpareOrderItem serializableEntity, PMS_SpareOrderItem dbEntity)
        {
            // Local ids go into the *Outer fields, the other side's ids into the plain ones.
            serializableEntity.IdSpareRequisitionOuter = (int)dbEntity.IdRequisition;
            // The requisition is read with no null check, unlike the spare and object below, so
            // every exported item needs its requisition loaded.
            serializableEntity.IdSpareRequisition = dbEntity.Requisition.IDOuter;
            serializableEntity.IdSpare_ShipOuter = dbEntity.IdSpare_Ship;
            // With no spare, both spare fields go out null; the same holds for the object below.
            serializableEntity.IdSpare_Ship = dbEntity.IdSpare_Ship.HasValue ? dbEntity.Spare_Ship.IDOuter : null;
            serializableEntity.IdObjectOuter = dbEntity.IdObject;
            serializableEntity.IdObject = dbEntity.IdObject.HasValue ? dbEntity.Object.IDOuter : null;
            serializableEntity.OtherSpareName = dbEntity.OtherSpareName;
            // Enum values travel as their numbers and are cast back to the enums on import.
            serializableEntity.OtherSpareUnit = (int?)dbEntity.OtherSpareUnit;
            serializableEntity.Number = dbEntity.Number;
            serializableEntity.NumberConfirm = dbEntity.NumberConfirm;
            serializableEntity.NumberReceipt = dbEntity.NumberReceipt;
            serializableEntity.DateReceipt = dbEntity.DateReceipt;
            serializableEntity.Status = (int?)dbEntity.Status;
            serializableEntity.Note = dbEntity.Note;
            serializableEntity.CommentForShip = dbEntity.CommentForShip;
            serializableEntity.Port = dbEntity.Port;
        }
    }

    /// <summary>
    /// Imports spare order items. The ship orders and receives, the office confirms: an update
    /// takes on each side the fields the other side manages, and the status on both.
    /// </summary>
    public class PMS_SpareOrderItemFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializablePMS_SpareOrderItem, PMS_SpareOrderItem>
    {
        /// <summary>
        /// Change notification is switched on in both constructors, so it holds however the
        /// converter is built.
        /// </summary>
        public PMS_SpareOrderItemFromSerializeConverter() { UseChangeNotification = true; }
        public PMS_SpareOrderItemFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        {
            UseChangeNotification = true;
        }

        /// <summary>
        /// The package lists are handed over as they are, not copied as the job type converter
        /// does.
        /// </summary>
        protected override List<SerializablePMS_SpareOrderItem> AddedList { get { return Package.SpareOrderItemsToAdd; } }
        protected override List<SerializablePMS_SpareOrderItem> ModifiedList { get { return Package.SpareOrderItemsToModify; } }

        protected override PMS_SpareOrderItem CreateDbEntity() { return new PMS_SpareOrderItem(); }

        /// <summary>
        /// Only the ordering fields are set on a new item; NumberConfirm, CommentForShip,
        /// NumberReceipt, DateReceipt and Port stay at their defaults until a modification brings
        /// them.
        /// </summary>
        protected override void SetFieldsInNewEntity(SerializablePMS_SpareOrderItem serializeEntity, PMS_SpareOrderItem entity)
        {
            entity.OtherSpareName = serializeEntity.OtherSpareName;
            entity.OtherSpareUnit = (UnitValue?)serializeEntity.OtherSpareUnit;
            entity.Number = serializeEntity.Number;
            entity.Status = (OrderItemStatus?)serializeEntity.Status;
            entity.Note = serializeEntity.Note;
        }

        protected override void ModifyFields(SerializablePMS_SpareOrderItem serializeEntity, PMS_SpareOrderItem entity)
        {
            // On the ship, the office's confirmation is applied: the confirmed number and the
            // comment meant for the ship.
            if (BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Ship)
            {
                entity.Status = (OrderItemStatus?)serializeEntity.Status;
                entity.NumberConfirm = serializeEntity.NumberConfirm;
                entity.CommentForShip = serializeEntity.CommentForShip;
            }
            // In the office, the ship's note, receipt data and port are applied; the status is
            // taken on both sides, and any other module changes nothing.
            if (BaseLib.AppManager.CommonInfo.Module == BaseLib.CommonProgrammInfo.TypeModule.Company)
            {
                entity.Status = (OrderItemStatus?)serializeEntity.Status;
                entity.Note = serializeEntity.Note;
                entity.NumberReceipt = serializeEntity.NumberReceipt;
                entity.DateReceipt = serializeEntity.DateReceipt;
                entity.Port = serializeEntity.Port;
            }
        }

        /// <summary>
        /// The requisition must be known here; the spare and the object are resolved when given,
        /// and an item whose given spare or object is unknown is rejected.
        /// </summary>
        protected override bool CheckRequiredComplexProperty(SerializablePMS_SpareOrderItem serializeEntity, PMS_SpareOrderItem checkedEntity)
        {
            var complexFieldHelper = new ComplexFieldHelper(DbImportManager);
            bool isChanged;

            // A requisition id of 0 is treated as unset and passed to the helper as null.
            int? idRequisition = checkedEntity.IdRequisition == 0 ? null : checkedEntity.IdRequisition;
            // A true result rejects the whole item; otherwise isChanged tells whether the resolved
            // id differs from the one held and must be written back.
            if (complexFieldHelper.CheckComplexField<PMS_Requisition>(ref idRequisition, out isChanged, serializeEntity.IdSpareRequisition, serializeEntity.IdSpareRequisitionOuter))
                return false;
            if (isChanged)
                checkedEntity.IdRequisition = idRequisition;

            // Spare and object follow the same pattern, starting from the entity's current ids,
            // which may be null.
            int? idSpare = checkedEntity.IdSpare_Ship;
            if (complexFieldHelper.CheckComplexField<PMS_Spare_Ship>(ref idSpare, out isChanged, serializeEntity.IdSpare_Ship, serializeEntity.IdSpare_ShipOuter))
                return false;
            if (isChanged)
                checkedEntity.IdSpare_Ship = idSpare;

            int? idObject = checkedEntity.IdObject;
            if (complexFieldHelper.CheckComplexField<PMS_Object>(ref idObject, out isChanged, serializeEntity.IdObject, serializeEntity.IdObjectOuter))
                return false;
            if (isChanged)
                checkedEntity.IdObject = idObject;
            // Reached only when all three references passed.
            return true;
        }
    }
}
