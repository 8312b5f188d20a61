/*
 * Converts serialized spare-file records from an import package into PMS_Spare_File entities, each
 * paired with a PMS_SpareLib_File child record. The added and modified lists handed to the base
 * class come from the package. This class stamps change info on the child record. For added
 * records it also resolves the ship file info and file owner references. If a reference cannot be
 * resolved, it queues a remove command and rejects the entity.
 */
using System.Collections.Generic;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using DBServices.PMS;
using DBServices.EI.Import;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
	public class SpareFileFromSerializeConverter : ManagedByTwoWithParentEntityFromSerializeConverter<SerializableSpareFile, PMS_Spare_File>
	{
		public SpareFileFromSerializeConverter() { }

		public SpareFileFromSerializeConverter(
			SerializablePackage package,
			ImportManager dbImportManager,
			ImportArgs args
			)
			: base(package, dbImportManager, args)
		{

		}

		protected override List<SerializableSpareFile> AddedList
		{
			get { return Package.SpareFilesToAdd; }
		}
		protected override List<SerializableSpareFile> ModifiedList
		{
			get { return Package.SpareFilesToModify; }
		}

		protected override void SetFieldsInNewEntity
			(
				SerializableSpareFile serializeEntity,
				PMS_Spare_File entity
			)
		{

		}


		protected override PMS_Spare_File CreateDbEntity()
		{
			// The child is created along with the entity, so the change-info and reference steps
			// below can write to SpareLib_File without a null check.
			return new PMS_Spare_File() { SpareLib_File = new PMS_SpareLib_File() };
		}
		protected override void FormSpecialChangeInfosForAdding
			(
				SerializableSpareFile serializeEntity,
				PMS_Spare_File newEntity
			)
		{
			// Change info is stamped on the child library record, not on the spare file itself,
			// using the import date and package id.
			ChangeInfoManager.SetChangeInfoForNewEntity(newEntity.SpareLib_File, ImportArgs.Date, ImportArgs.PackageId, serializeEntity.TSpareFileChangeInfo);
		}
		protected override void FormSpecialChangeInfosForModify
			(
				SerializableSpareFile serializeEntity,
				PMS_Spare_File entity
			)
		{
			// The cast to PMS_ChangingEntity exposes the child's existing ChangeInfo, which is
			// updated from the incoming change info.
			ChangeInfoManager.ModifyChangeInfo(serializeEntity.TSpareFileChangeInfo, ((PMS_ChangingEntity)(entity.SpareLib_File)).ChangeInfo, ImportArgs.Date, ImportArgs.PackageId);
		}
		protected override bool CheckRequiredComplexProperty
			(
				SerializableSpareFile serializeEntity,
				PMS_Spare_File entity,
				bool hasParent
			)
		{
			// Only added records are checked here; modified records fall through and return true.
			if (serializeEntity.ChangeInfo.IsAdding)
			{
				var helper = new ComplexFieldHelper(DbImportManager);
                // Ship file info is resolved only when the entity has no parent.
                if (!hasParent)
                {
                    // A zero id is treated as unset: IdShipFileInfo 0 passes null to the helper,
                    // while 42 passes 42.
                    int? idShipFileInfo = entity.IdShipFileInfo != 0 ? (int?)entity.IdShipFileInfo : null;
                    bool shipFileInfoChanged;
                    // A true result from the helper rejects the entity. Otherwise the id is
                    // written back only when the helper reports a change.
                    if (helper.CheckComplexField<PMS_FileInfo_Ship>(ref idShipFileInfo, out shipFileInfoChanged,
                        serializeEntity.IdShipFileInfo, serializeEntity.IdShipFileInfoOuter))
                    {
                        CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
                        return false;
                    }
                    if (shipFileInfoChanged)
                        entity.IdShipFileInfo = idShipFileInfo.Value;

                    // The record is looked up by outer id or local id, and a missing record also
                    // rejects the entity.
                    var shipFileInfo = DbImportManager.GetByIdOrIDOuter<PMS_FileInfo_Ship>(serializeEntity.IdShipFileInfoOuter, idShipFileInfo, true);
                    if (shipFileInfo == null)
                    {
                        CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
                        return false;
                    }

                    ((PMS_TEntity_File)entity.SpareLib_File).IdFileLib = shipFileInfo.IdFileInfo;
                }

                // The file owner is resolved for every added record, with or without a parent.
                int? idFileOwner = entity.IdFileOwner != 0 ? (int?)entity.IdFileOwner : null;
				bool fileOwnerChanged;
				if (helper.CheckComplexField<PMS_Spare_Ship>(ref idFileOwner, out fileOwnerChanged,
					serializeEntity.IdFileOwner, serializeEntity.IdFileOwnerOuter))
				{
					CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
					return false;
				}
				if (fileOwnerChanged)
					entity.IdFileOwner = idFileOwner.Value;

				var fileOwner = DbImportManager.GetByIdOrIDOuter<PMS_Spare_Ship>(serializeEntity.IdFileOwnerOuter, idFileOwner, true);
				if (fileOwner == null)
				{
					CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
					return false;
				}

				((PMS_TEntity_File)entity.SpareLib_File).IdFileOwner = fileOwner.IdSpareLib;
			}
			return true;
		}
	}
}
