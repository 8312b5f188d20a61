/*
 * Imports store inventory records from a package as new PMS_StoreInventoryRecord entities. Plain
 * fields are copied directly. The store item link is required and is resolved through
 * ComplexFieldHelper from the sender's outer id. The spare order item and job history links are
 * optional and are resolved the same way. Only an add list is supplied.
 */
using System.Collections.Generic;

using DBServices;
using static DBServices.DB;

using ImportExport.SerializableEntities;
using ImportExport.Managers.Import;
using BaseLib;

using DBServices.UsualEntity;
using DBServices.EI.Import;

using DBServices.PMS;
using DBServices.PMS.Requisition;
using ImportExport.Managers.Converters.OwnedFile;
using ImportManager = DBServices.EI.Import.ImportManager;


namespace ImportExport.Managers.Converters
{
    public class StoreInventoryFromSerializeConverter : ShipJournalWithParentFromSerializeConverter<SerializableStoreInventory, PMS_StoreInventoryRecord>
    {
        public StoreInventoryFromSerializeConverter() { }

        public StoreInventoryFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            :
            base(package, dbImportManager, args)
        { }

        protected override List<SerializableStoreInventory> AddedList
        {
            get
            {
                return Package.StoreInventoryRecordsToAdd;
            }
        }

        protected override void SetFieldsInNewEntity(SerializableStoreInventory serializeEntity, PMS_StoreInventoryRecord entity)
        {
            entity.Note = serializeEntity.Note;
            entity.Number = serializeEntity.Number;
            entity.IsConsumption = serializeEntity.IsConsumption;
            entity.Date = serializeEntity.Date;
        }

        protected override PMS_StoreInventoryRecord CreateDbEntity()
        {
            return new PMS_StoreInventoryRecord();
        }

        protected override bool CheckRequiredComplexProperty(SerializableStoreInventory serializeEntity, PMS_StoreInventoryRecord entity)
        {
			// Only added entries resolve the store item link. For any other entry the check passes
			// without touching the entity.
			if (!serializeEntity.ChangeInfo.IsAdding)
				return true;
			ComplexFieldHelper helper = new ComplexFieldHelper(DbImportManager);
			// A zero on the entity is treated as having no local link yet, so the helper receives
			// null.
			int? idStoreItem = entity.IdStoreItem == 0 ? (int?)null : entity.IdStoreItem;
			bool hasChanged;
			bool needMapping = helper.CheckComplexField<PMS_StoreItem>(ref idStoreItem , out hasChanged, null, serializeEntity.IdStoreItemOuter);
			// If the helper reports that mapping is needed, the method returns false and the
			// required link counts as unresolved.
			if (needMapping)
				return false;			
			if(hasChanged)
				entity.IdStoreItem = idStoreItem.Value;			
			return true;
        }

        protected override bool CheckAndSetOptionalComplexProperty(SerializableStoreInventory serializeEntity, PMS_StoreInventoryRecord entity)
        {
            bool noNeedConvertation = false;

            ComplexFieldHelper helper = new ComplexFieldHelper(DbImportManager);

            int? idSpareOrderItem = entity.IdSpareOrderItem;
            bool hasChanged1;
            // The helper's result for either link can set the return value to true. Because |=
            // does not short-circuit, both links are always checked.
            noNeedConvertation |= helper.CheckComplexField<PMS_SpareOrderItem>(ref idSpareOrderItem, out hasChanged1,
                                                       null, serializeEntity.IdSpareOrderItemOuter);

            // Unlike the required link, the nullable id is written back as it is, so the value
            // assigned to the entity may be null.
            if (hasChanged1)
                entity.IdSpareOrderItem = idSpareOrderItem;

            int? idJobHistoryRecord = entity.IdJobHistoryRecord;
            bool hasChanged2 = false;
            noNeedConvertation |= helper.CheckComplexField<PMS_JobHistoryRecord>(ref idJobHistoryRecord, out hasChanged2,
                                                       null, serializeEntity.IdJobHistoryRecordOuter);

            if (hasChanged2)
                entity.IdJobHistoryRecord = idJobHistoryRecord;

            return noNeedConvertation;
        }
    }
}
