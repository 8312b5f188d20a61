/*
 * Holds the loaders for PMS data kept per ship: catalog objects, ship spares, object files, files
 * managed by the ship and their data, store inventory records and requisitions. Each builds an
 * export query for every direction it supports, eager-loading the change info and the related rows
 * that travel with the entity. Ship-bound selections are filtered by IdShip, either directly or
 * through the owning object. Lookups by Id or IDOuter use a separate, lighter query whose related
 * rows are loaded only on request, and the matching entity is built with the lookup context. The
 * object loader also attaches the object's old copy when it was loaded.
 */
namespace DBServices.EI.EntityLoaders.PMS
{
    using System;
    using System.Collections.Generic;
    using System.Data.Objects;
    using System.Linq;
    using System.Linq.Expressions;
    using DBServices.EDM;
    using DBServices.EI.EntityLoaders.ILoaders;
    using DBServices.EI.EntityLoaders.ILoaders.FileData;
    using DBServices.PMS;
    using DBServices.PMS.Requisition;
    using DBServices.UsualEntity;

    /// <summary>
    /// Объекты каталога судна ходят в обе стороны, с шаблонами, по которым они созданы. An object
    /// comes with its old copy when it is looked up with references.
    /// </summary>
    internal class PMS_ObjectLoader : IEntityOwnedByShipLoader<PMS_Object, pms_Object>
    {
        protected override IQueryable<pms_Object> GetForExportToCompany(MainContext context)
        {
            // Company export uses the shared query as is; ship export below adds the template's
            // change info on top.
            return getForExportWithCommonReference(context);
        }

        protected override IQueryable<pms_Object> GetForExportToShip(MainContext context)
        {
            // The dotted path loads the template object's change info with each object sent to a
            // ship. The conditions below compare that record's ModifyDate with the package dates.
            return getForExportWithCommonReference(context)
                .Include(string.Format("{0}.{1}", PMS_TObject.EntityName, ChangeInfoRecord.EntityName));
        }

        /// <summary>
        /// An object waits while its template object changes at or after the package date; after an
        /// earlier package it goes when it was not exported since its change or its template object
        /// changed since that package.
        /// </summary>
        protected override List<Expression<Func<pms_Object, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            // Built from scratch rather than from the base loader's list, so the rules below
            // replace any base conditions for ship export.
            var conditions = new List<Expression<Func<pms_Object, bool>>>();
            if (args.IdShip.HasValue)
                conditions.Add(item => item.IdShip == args.IdShip.Value);
            // Worked example: with CurrentPackageDate at day 20, an object whose template was
            // modified on day 20 or later fails this test and waits for a later package, while one
            // whose template was modified on day 15 passes. Objects without a template always
            // pass.
            conditions.Add(item => item.pms_TObject == null || item.pms_TObject.C_ChangeInfo.ModifyDate < args.CurrentPackageDate);
            // Applies only when an earlier package exists. With LastPackageDate at day 10, an
            // object passes if it was never exported or was modified after its last export. It
            // also passes if its template was modified after day 10, such as the day-15 template
            // above, even when the object itself is unchanged since export.
            if (args.LastPackageDate.HasValue)
                conditions.Add(item => !item.C_ChangeInfo.ExportDate.HasValue ||
                                       item.C_ChangeInfo.ExportDate < item.C_ChangeInfo.ModifyDate ||
                                       (item.pms_TObject != null && item.pms_TObject.C_ChangeInfo.ModifyDate > args.LastPackageDate.Value));
            return conditions;
        }

        private ObjectQuery<pms_Object> getForExportWithCommonReference(MainContext context)
        {
            // The partition, the template and the template's sub-link path are eager-loaded, so
            // both directions send them with the object.
            return context.pms_Objects.Include(ChangeInfoRecord.EntityName)
                .Include(PMS_Partition.EntityName)
                .Include(PMS_TObject.EntityName)
                .Include(PMS_TObject.EntityNameSubLink);
        }

        protected override IQueryable<pms_Object> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_Object> query = context.pms_Objects;
            // With references, a lookup also loads the object's old copies, which
            // CreateEntityLoadedByIdOrIDOuter then attaches.
            if (loadWithReferences)
                query = query.Include(ChangeInfoRecord.EntityName).Include(PMS_TObject.EntityName).Include(PMS_Object_OldCopy.EntitySetName);
            return query;
        }

        protected override List<Expression<Func<pms_Object, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conditions = new List<Expression<Func<pms_Object, bool>>>();
            // A null shipId leaves the list empty, and the lookup spans all ships.
            if (shipId.HasValue)
                conditions.Add(item => item.IdShip == shipId.Value);
            return conditions;
        }

        protected override PMS_Object CreateEntity(pms_Object c_entity)
        {
            return new PMS_Object(c_entity);
        }

        protected override PMS_Object CreateEntityLoadedByIdOrIDOuter(pms_Object c_entity, MainContext context)
        {
            var obj = new PMS_Object(c_entity, context);
            // An old copy is attached only when the collection was loaded with the row, as in a
            // lookup with references. Only the first copy is used, and an empty collection leaves
            // OldCopy unset.
            if (c_entity.pms_Object_OldCopies.IsLoaded)
            {
                var oldCopy = c_entity.pms_Object_OldCopies.FirstOrDefault();
                if (oldCopy != null) obj.OldCopy = new PMS_Object_OldCopy(oldCopy, obj);
            }
            return obj;
        }
    }

    /// <summary>Запасные части судна ходят в обе стороны, с запасными частями библиотеки.</summary>
    internal class PMS_Spare_ShipLoader : IEntityOwnedByShipLoader<PMS_Spare_Ship, pms_Spare_Ship>
    {
        protected override IQueryable<pms_Spare_Ship> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override IQueryable<pms_Spare_Ship> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<pms_Spare_Ship, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            // Appends the ship filter to the base loader's conditions; company export keeps those
            // conditions unchanged.
            var conditions = base.GetConditionsForExportToShip(args);
            if (args.IdShip.HasValue)
                conditions.Add(item => item.IdShip == args.IdShip.Value);
            return conditions;
        }

        private ObjectQuery<pms_Spare_Ship> getForExportWithCommonReference(MainContext context)
        {
            return context.pms_Spare_Ships.Include(ChangeInfoRecord.EntityName).Include(PMS_SpareLib.EntityName);
        }

        protected override IQueryable<pms_Spare_Ship> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_Spare_Ship> query = context.pms_Spare_Ships;
            // Unlike most lookups in this file, this one also eager-loads the library spare when
            // references are requested.
            return loadWithReferences ? query.Include(ChangeInfoRecord.EntityName).Include(PMS_SpareLib.EntityName) : query;
        }

        protected override List<Expression<Func<pms_Spare_Ship, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conditions = new List<Expression<Func<pms_Spare_Ship, bool>>>();
            if (shipId.HasValue)
                conditions.Add(item => item.IdShip == shipId.Value);
            return conditions;
        }

        protected override PMS_Spare_Ship CreateEntity(pms_Spare_Ship c_entity)
        {
            return new PMS_Spare_Ship(c_entity);
        }

        protected override PMS_Spare_Ship CreateEntityLoadedByIdOrIDOuter(pms_Spare_Ship c_entity, MainContext context)
        {
            return new PMS_Spare_Ship(c_entity, context);
        }
    }

    /// <summary>Файлы объектов ходят в обе стороны; the ship filter goes through the object.</summary>
    internal class PMS_Object_FileLoader : IEntityOwnedByShipLoader<PMS_Object_File, pms_Object_File>
    {
        protected override IQueryable<pms_Object_File> GetForExportToCompany(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override IQueryable<pms_Object_File> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<pms_Object_File, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var conditions = base.GetConditionsForExportToShip(args);
            // A file link is matched to a ship through its object's IdShip. The condition is added
            // only when args.IdShip has a value.
            if (args.IdShip.HasValue)
                conditions.Add(item => item.pms_Object.IdShip == args.IdShip.Value);
            return conditions;
        }

        private ObjectQuery<pms_Object_File> getForExportWithCommonReference(MainContext context)
        {
            // The object and the ship file information are eager-loaded so they travel with the
            // file link in both directions.
            return context.pms_Object_Files.Include(ChangeInfoRecord.EntityName)
                .Include(PMS_Object.EntityName)
                .Include(PMS_FileInfo_Ship.EntityName);
        }

        protected override IQueryable<pms_Object_File> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_Object_File> query = context.pms_Object_Files;
            // Lookups load only the change info, not the object or the file information.
            return loadWithReferences ? query.Include(ChangeInfoRecord.EntityName) : query;
        }

        protected override List<Expression<Func<pms_Object_File, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conditions = new List<Expression<Func<pms_Object_File, bool>>>();
            // Uses the same path through the object as the export filter; a null shipId adds no
            // condition.
            if (shipId.HasValue)
                conditions.Add(item => item.pms_Object.IdShip == shipId.Value);
            return conditions;
        }

        protected override PMS_Object_File CreateEntity(pms_Object_File c_entity)
        {
            return new PMS_Object_File(c_entity);
        }

        protected override PMS_Object_File CreateEntityLoadedByIdOrIDOuter(pms_Object_File c_entity, MainContext context)
        {
            return new PMS_Object_File(c_entity, context);
        }
    }

    /// <summary>Файлы, которыми управляет судно (вложения выполнений), выгружаются только в компанию.</summary>
    internal class PMS_FileInfoManagedByShipLoader : IEntityOwnedByShipLoader<PMS_FileInfoManagedByShip, pms_FileInfoManagedByShip>
    {
        protected override IQueryable<pms_FileInfoManagedByShip> GetForExportToCompany(MainContext context)
        {
            // Loads the file information with its change info but not the file data path, which
            // the data loader below includes.
            return context.pms_FileInfoManagedByShips.Include(ChangeInfoRecord.EntityName);
        }

        protected override IQueryable<pms_FileInfoManagedByShip> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_FileInfoManagedByShip> query = context.pms_FileInfoManagedByShips;
            // A lookup with references loads both the change info and the path named by
            // ChangeInfoRecord.EntityName_FileData.
            return loadWithReferences ? query.Include(ChangeInfoRecord.EntityName).Include(ChangeInfoRecord.EntityName_FileData) : query;
        }

        protected override List<Expression<Func<pms_FileInfoManagedByShip, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conditions = new List<Expression<Func<pms_FileInfoManagedByShip, bool>>>();
            if (shipId.HasValue)
                conditions.Add(item => item.IdShip == shipId.Value);
            return conditions;
        }

        protected override PMS_FileInfoManagedByShip CreateEntity(pms_FileInfoManagedByShip c_entity)
        {
            return new PMS_FileInfoManagedByShip(c_entity);
        }

        protected override PMS_FileInfoManagedByShip CreateEntityLoadedByIdOrIDOuter(pms_FileInfoManagedByShip c_entity, MainContext context)
        {
            return new PMS_FileInfoManagedByShip(c_entity, context);
        }
    }

    /// <summary>Данные файлов, которыми управляет судно, выгружаются в компанию.</summary>
    internal class PMS_FileDataManagedByShipLoader : IFileDataOwnedByShipLoader<PMS_FileInfoManagedByShip, pms_FileInfoManagedByShip>
    {
        protected override IQueryable<pms_FileInfoManagedByShip> GetForExportToCompany(MainContext context)
        {
            // Same set as the file information loader, but the file data path is also eager-loaded
            // for the company export.
            return context.pms_FileInfoManagedByShips.Include(ChangeInfoRecord.EntityName).Include(ChangeInfoRecord.EntityName_FileData);
        }

        protected override PMS_FileInfoManagedByShip CreateEntity(pms_FileInfoManagedByShip c_entity)
        {
            // Entities are built from the row alone and are of the same type the file information
            // loader uses.
            return new PMS_FileInfoManagedByShip(c_entity);
        }

        public override byte[] GetFileData(int id)
        {
            // Reads the bytes by the file's id through a static method on PMS_FileManagedByShip,
            // not through this loader's queries.
            return PMS_FileManagedByShip.GetFileData(id);
        }
    }

    /// <summary>Записи журнала склада судна выгружаются в компанию.</summary>
    internal class PMS_StoreInventoryRecordLoader : ILogRecordOwnedByShipLoader<PMS_StoreInventoryRecord, pms_StoreInventoryRecord>
    {
        protected override IQueryable<pms_StoreInventoryRecord> GetForExportToCompany(MainContext context)
        {
            // Records go with their change info and store item, and only to the company; nothing
            // in this class selects them for ships.
            return context.pms_StoreInventoryRecords.Include(ChangeInfoRecord.EntityName).Include(PMS_StoreItem.EntityName);
        }

        protected override PMS_StoreInventoryRecord CreateEntity(pms_StoreInventoryRecord c_entity)
        {
            // Only creation from a row is given here; this loader defines no lookup query and no
            // context-bound constructor.
            return new PMS_StoreInventoryRecord(c_entity);
        }
    }

    /// <summary>
    /// Заявки судна: to the company once sent (status Created or later); to the ship, those of
    /// the ship.
    /// </summary>
    internal class PMS_RequisitionLoader : IEntityOwnedByShipLoader<PMS_Requisition, pms_Requisition>
    {
        protected override IQueryable<pms_Requisition> GetForExportToCompany(MainContext context)
        {
            // Both directions share one query with the change info, department, type and
            // destination.
            return getForExportWithCommonReference(context);
        }

        protected override IQueryable<pms_Requisition> GetForExportToShip(MainContext context)
        {
            return getForExportWithCommonReference(context);
        }

        protected override List<Expression<Func<pms_Requisition, bool>>> GetConditionsForExportToCompany(EIArgs args)
        {
            var conditions = base.GetConditionsForExportToCompany(args);
            // Compares the stored status as an int, so a requisition goes to the company only when
            // its status value is at least that of RequisitionStatus.Created. This filter is added
            // whether or not an earlier package exists.
            conditions.Add(item => item.Status >= (int)RequisitionStatus.Created);
            return conditions;
        }

        protected override List<Expression<Func<pms_Requisition, bool>>> GetConditionsForExportToShip(EIArgs args)
        {
            var conditions = base.GetConditionsForExportToShip(args);
            // Ship export has no status filter: every requisition of the target ship can go back
            // to it, subject to the base conditions.
            if (args.IdShip.HasValue)
                conditions.Add(item => item.IdShip == args.IdShip.Value);
            return conditions;
        }

        private ObjectQuery<pms_Requisition> getForExportWithCommonReference(MainContext context)
        {
            return context.pms_Requisitions.Include(ChangeInfoRecord.EntityName)
                .Include(PMS_RequisitionDepartment.EntityName)
                .Include(PMS_RequisitionType.EntityName)
                .Include(PMS_RequisitionDestination.EntityName);
        }

        protected override IQueryable<pms_Requisition> GetAllForLoadingByIdOrIDOuter(MainContext context, bool loadWithReferences)
        {
            ObjectQuery<pms_Requisition> query = context.pms_Requisitions;
            // Lookups load only the change info, none of the references that export brings.
            return loadWithReferences ? query.Include(ChangeInfoRecord.EntityName) : query;
        }

        protected override List<Expression<Func<pms_Requisition, bool>>> GetConditionsForLoadEntityByIDOuter(int? shipId)
        {
            var conditions = new List<Expression<Func<pms_Requisition, bool>>>();
            if (shipId.HasValue)
                conditions.Add(item => item.IdShip == shipId.Value);
            return conditions;
        }

        protected override PMS_Requisition CreateEntity(pms_Requisition c_entity)
        {
            return new PMS_Requisition(c_entity);
        }

        protected override PMS_Requisition CreateEntityLoadedByIdOrIDOuter(pms_Requisition c_entity, MainContext context)
        {
            return new PMS_Requisition(c_entity, context);
        }
    }
}
