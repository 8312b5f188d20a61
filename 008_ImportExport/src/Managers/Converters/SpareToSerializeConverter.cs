/*
 * Fills a SerializableSpare from a PMS_Spare_Ship for export, taking all data fields from the
 * wrapped PMS_SpareLib record. The two list properties route exported spares into the package's
 * spares-to-add and spares-to-modify lists. The library change info is exported separately and
 * takes its adding flag from the spare's own change info. Both link lists start out empty.
 */
using System.Collections.Generic;
using DBServices.EI.Export;
using ImportExport.SerializableEntities;
using DBServices.PMS;
using BaseLib;

namespace ImportExport.Managers.Converters
{
    public class SpareToSerializeConverter : ManagedByTwoEntityToSerializeConverter<PMS_Spare_Ship, SerializableSpare>
    {
        public SpareToSerializeConverter() { }

        public SpareToSerializeConverter(ExportManager exportManager, SerializablePackage package) : base(exportManager, package) { }

        protected override void SetFields(SerializableSpare serializableEntity, PMS_Spare_Ship entity)
        {
            // The local catalogue ids are exported in the Outer fields. The manufacturer catalog
            // also exports its IDOuter, which is null when no catalog is linked.
            serializableEntity.IdMaterialCatalogueSectionOuter = entity.Spare.IdMaterialCatalogSection;
            serializableEntity.IdManufacturerCatalogOuter = entity.Spare.IdManufacturerCatalog;
            serializableEntity.IdManufacturerCatalog = entity.Spare.IdManufacturerCatalog == null ? null : entity.Spare.ManufacturerCatalog.IDOuter;
            serializableEntity.Name = entity.Spare.Name;
            serializableEntity.Parameters = entity.Spare.Parameters;
            serializableEntity.Unit = entity.Spare.Unit;
            serializableEntity.AdditionalInfo = entity.Spare.AdditionalInfo;
            serializableEntity.CatalogueNumber = entity.Spare.CatalogueNumber;
            // In the ship module the library id stored on the record is exported. Otherwise the
            // record's own Id serves as the library id.
            serializableEntity.IDLib = AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship ? entity.Spare.IDLib : entity.Spare.Id;
            
            // This reads serializableEntity.ChangeInfo, so the spare's own change info must
            // already be filled when SetFields runs.
            serializableEntity.SpareLibChangeInfo = ChangeInfoManager.Get(entity.Spare, false, _ShipName);
            serializableEntity.SpareLibChangeInfo.IsAdding = serializableEntity.ChangeInfo.IsAdding;
            serializableEntity.ObjectSpares = new List<SerializableObjectSpare>();
            serializableEntity.JobSpares = new List<SerializableJobSpare>();
        }

        protected override List<SerializableSpare> Package_ListForAdd
        {
            get { return Package.SparesToAdd; }
            set { Package.SparesToAdd = value; }
        }

        protected override List<SerializableSpare> Package_ListForEdit
        {
            get { return Package.SparesToModify; }
            set { Package.SparesToModify = value; }
        }
    }
}
