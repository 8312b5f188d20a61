/*
 * Exports ship store inventory records into the package's add list. It copies the local ids of the
 * store item, spare order item and job history record into the Outer fields, which the import
 * converter resolves, together with the note, number, consumption flag and date.
 */
using System.CodeDom;
using System.Collections.Generic;

using DBServices;
using DBServices.UsualEntity;
using DBServices.PMS;

using ImportExport.SerializableEntities;
using BaseLib;
using DBServices.EI.Export;
using DBServices.EI.Import;
using DBServices.EI.Export.Exporters;
using ImportExport.Managers.Converters.OwnedFile;

namespace ImportExport.Managers.Converters
{
    public class StoreInventoryToSerializeConverter : ShipJournalToSerializeConverter<PMS_StoreInventoryRecord, SerializableStoreInventory>
    {
        public StoreInventoryToSerializeConverter() { }

        public StoreInventoryToSerializeConverter(ExportManager exportManager, SerializablePackage packages)
            :
            base(exportManager, packages)
        { }


        /// <summary>
        /// Only the add list is overridden here.
        /// </summary>
        protected override List<SerializableStoreInventory> Package_ListForAdd
        {
            get
            {
                return Package.StoreInventoryRecordsToAdd;
            }
            set
            {
                Package.StoreInventoryRecordsToAdd = value;
            }
        }

        protected override void SetFields(SerializableStoreInventory serializableEntity, PMS_StoreInventoryRecord entity)
        {
            // Local ids are sent unchanged, and the import side maps them through its helper from
            // these Outer fields.
            serializableEntity.IdStoreItemOuter = entity.IdStoreItem;

            serializableEntity.IdSpareOrderItemOuter = entity.IdSpareOrderItem;

            serializableEntity.IdJobHistoryRecordOuter = entity.IdJobHistoryRecord;

            serializableEntity.Note = entity.Note;
            serializableEntity.Number = entity.Number;
            serializableEntity.IsConsumption = entity.IsConsumption;
            serializableEntity.Date = entity.Date;

        }
    }
}
