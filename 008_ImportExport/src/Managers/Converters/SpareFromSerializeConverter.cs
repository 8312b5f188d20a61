/*
 * Converts imported serialized spares into PMS_Spare_Ship database entities, each of which wraps a
 * PMS_SpareLib library record, for both the added and the modified lists of a package. The
 * overrides supply the lists, create an empty entity, copy fields, set change info, track an old
 * copy of modified values and page the added list. For each added spare, its object-spare and
 * job-spare links are converted by their own converters, and those converters' commands are
 * appended to this one's command list. Several steps behave differently depending on whether the
 * application runs as the ship module or the company module.
 */
using System.Collections.Generic;
using System.Linq;
using DBServices.EI.Import;
using ImportExport.SerializableEntities;
using DBServices.PMS;
using DBServices.UsualEntity;
using BaseLib;

namespace ImportExport.Managers.Converters
{
    public class SpareFromSerializeConverter : ManagedByTwoEntityFromSerializeConverter<SerializableSpare, PMS_Spare_Ship>
    {
        public SpareFromSerializeConverter() { }

        public SpareFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, Import.ImportArgs args)
            : base(package, dbImportManager, args) { }

        /// <summary>
        /// These are the package lists the base converter reads added and modified spares from.
        /// </summary>
        protected override List<SerializableSpare> AddedList { get { return Package.SparesToAdd; } }
        protected override List<SerializableSpare> ModifiedList { get { return Package.SparesToModify; } }

        /// <summary>
        /// Text fields go into the wrapped library record, and the ship id comes from the import
        /// arguments. IDLib is copied only in the ship module, so in the company module it keeps
        /// its default value.
        /// </summary>
        protected override void SetFieldsInNewEntity(SerializableSpare serializeEntity, PMS_Spare_Ship newEntity)
        {
            newEntity.Spare.Name = serializeEntity.Name;
            newEntity.Spare.Parameters = serializeEntity.Parameters;
            newEntity.Spare.Unit = serializeEntity.Unit;
            newEntity.Spare.AdditionalInfo = serializeEntity.AdditionalInfo;
            newEntity.Spare.CatalogueNumber = serializeEntity.CatalogueNumber;

            newEntity.IdShip = ImportArgs.ShipId;

            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
            {
                newEntity.Spare.IDLib = serializeEntity.IDLib;
            }
            else //if library
            { }

        }

        /// <summary>
        /// The library record is created together with the wrapper because the field and
        /// change-info overrides write through newEntity.Spare.
        /// </summary>
        protected override PMS_Spare_Ship CreateDbEntity()
        {
            return new PMS_Spare_Ship { Spare = new PMS_SpareLib() };
        }

        /// <summary>
        /// After the links are built, a spare is dropped by returning null when its entity is still
        /// Detached and it has no object or job links. For example, a new spare with two object
        /// spares, none of which were identified, is left out. An entity in any other state is kept
        /// even if it has no links.
        /// </summary>
        protected override PMS_Spare_Ship FormAddedEntityAdditionalActions(SerializableSpare serializeEntity, PMS_Spare_Ship entity)
        {
            FormAddedRefs(serializeEntity, entity);
            if (entity.GetEntity().EntityState == System.Data.EntityState.Detached
                && entity.ObjectSpareList.Count() == 0
                && entity.JobSpareList.Count() == 0
                )
                return null;
            else
                return entity;
        }
        /// <summary>
        /// Both link lists are replaced with new lists, so the links come only from this package
        /// entry. The child converters' commands are collected into CommandList so that they are
        /// executed together with this converter's commands.
        /// </summary>
        private void FormAddedRefs(SerializableSpare serializeEntity, PMS_Spare_Ship newEntity)
        {
            newEntity.ObjectSpareList = new List<PMS_Object_Spare>();
            ObjectSpareFromSerializeConverter objectSpareFromConverter = new ObjectSpareFromSerializeConverter(Package, DbImportManager, ImportArgs);
            List<PMS_Object_Spare> idenitificatedObjectSpareList = objectSpareFromConverter.ConvertAddedList(serializeEntity.ObjectSpares);
            if (idenitificatedObjectSpareList.Count > 0)
                newEntity.ObjectSpareList.AddRange(idenitificatedObjectSpareList);
            CommandList.AddRange(objectSpareFromConverter.GetCommandList());

            newEntity.JobSpareList = new List<PMS_Job_Spare>();
            JobSpareFromSerializeConverter jobSpareFromConverter = new JobSpareFromSerializeConverter(Package, DbImportManager, ImportArgs);
            List<PMS_Job_Spare> idenitificatedJobSpareList = jobSpareFromConverter.ConvertAddedList(serializeEntity.JobSpares);
            if (idenitificatedJobSpareList.Count > 0)
                newEntity.JobSpareList.AddRange(idenitificatedJobSpareList);
            CommandList.AddRange(jobSpareFromConverter.GetCommandList());
        }

        /// <summary>
        /// The company module stores the serialized library change info as it is. The ship module
        /// also passes the import date and package id from ImportArgs.
        /// </summary>
        protected override void FormSpecialChangeInfosForAdding(SerializableSpare serializeEntity, PMS_Spare_Ship newEntity)
        {
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
                ChangeInfoManager.SetChangeInfoForNewEntity(newEntity.Spare, serializeEntity.SpareLibChangeInfo);
            else //if ship
                ChangeInfoManager.SetChangeInfoForNewEntity(newEntity.Spare, ImportArgs.Date, ImportArgs.PackageId, serializeEntity.SpareLibChangeInfo);                
        }

        /// <summary>
        /// This follows the same module split as for adding. The serialized change info is applied
        /// to the existing record's ChangeInfo.
        /// </summary>
        protected override void FormSpecialChangeInfosForModify(SerializableSpare serializeEntity, PMS_Spare_Ship entity)
        {
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
                ChangeInfoManager.ModifyChangeInfo(serializeEntity.SpareLibChangeInfo, entity.Spare.ChangeInfo);
            else //if ship
                ChangeInfoManager.ModifyChangeInfo(serializeEntity.SpareLibChangeInfo, entity.Spare.ChangeInfo, ImportArgs.Date, ImportArgs.PackageId);
        }

        /// <summary>
        /// The old copy is either created from the current record or cleared before SetCopyFields
        /// runs. Because of this, IsOldCopyNonEmpty reflects only the values recorded during this
        /// import.
        /// </summary>
        protected override void FormCopy(SerializableSpare serializeEntity, PMS_Spare_Ship modifiedEntity)
        {
            if (modifiedEntity.Spare.OldCopy == null)
                modifiedEntity.Spare.OldCopy = new PMS_SpareLib_OldCopy(modifiedEntity.Spare);
            else
                modifiedEntity.Spare.OldCopy.Clear();
            modifiedEntity.Spare.ChangeInfo.IsOldCopyNonEmpty = SetCopyFields(serializeEntity, modifiedEntity);
        }
        /// <summary>
        /// A field is overwritten only when the old copy's setter for that field returns true. The
        /// method returns true if at least one of the five fields was written. IDLib is filled from
        /// the package only when the local record has none, and this does not count as a change.
        /// </summary>
        protected override bool SetFieldsOnEditingByImportInShip(SerializableSpare serializeEntity, PMS_Spare_Ship spareShip)
        {
            PMS_SpareLib_OldCopy oldCopy = spareShip.Spare.OldCopy as PMS_SpareLib_OldCopy;
            PMS_SpareLib Spare = spareShip.Spare;
            if (!Spare.IDLib.HasValue)
                Spare.IDLib = serializeEntity.IDLib;

            bool entityIsChanged = false;
            if (oldCopy.Set_Name(serializeEntity.Name))
            {
                entityIsChanged = true;
                Spare.Name = serializeEntity.Name;
            }
            if (oldCopy.Set_Parameters(serializeEntity.Parameters))
            {
                entityIsChanged = true;
                Spare.Parameters = serializeEntity.Parameters;
            }
            if (oldCopy.Set_AdditionalInfo(serializeEntity.AdditionalInfo))
            {
                entityIsChanged = true;
                Spare.AdditionalInfo = serializeEntity.AdditionalInfo;
            }
            if (oldCopy.Set_CatalogueNumber(serializeEntity.CatalogueNumber))
            {
                entityIsChanged = true;
                Spare.CatalogueNumber = serializeEntity.CatalogueNumber;
            }
            if (oldCopy.Set_Unit(serializeEntity.Unit))
            {
                entityIsChanged = true;
                Spare.Unit = serializeEntity.Unit;
            }

            return entityIsChanged;
        }

        /// <summary>
        /// The material catalogue section is resolved only in the ship module, and it is the only
        /// value recorded in the old copy. The manufacturer catalog is resolved in both modules
        /// without touching the old copy. In each case the id is assigned only when the helper
        /// reports a non-null complex value.
        /// </summary>
        protected override bool CheckAndSetOptionalComplexProperty(SerializableSpare serializeEntity, PMS_Spare_Ship entity)
        {
            bool hasBeenModified = false;
            bool oldCopyHasChanged = false;
            PMS_SpareLib_OldCopy oldCopy = entity.Spare.OldCopy as PMS_SpareLib_OldCopy;
            ComplexFieldHelper complexFieldHelper = new ComplexFieldHelper(DbImportManager);
            int? newId;
            bool isComplexNotNull;
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Ship)
            {
                newId = entity.Spare.IdMaterialCatalogSection;
                hasBeenModified = complexFieldHelper.CheckComplexField<PMS_MaterialCatalogueSection>(ref newId, out isComplexNotNull, null, serializeEntity.IdMaterialCatalogueSectionOuter);
                if (isComplexNotNull)
                {
                    if (oldCopy != null)
                        if (oldCopy.Set_IdMaterialCatalogSection(newId))
                            oldCopyHasChanged = true;
                    entity.Spare.IdMaterialCatalogSection = newId;
                }
            }

            newId = entity.Spare.IdManufacturerCatalog;
            bool isIdMCNotNull;
            hasBeenModified |= complexFieldHelper.CheckComplexField<PMS_SpareManufacturerCatalog>(ref newId, out isIdMCNotNull, serializeEntity.IdManufacturerCatalog, serializeEntity.IdManufacturerCatalogOuter);
            if (isIdMCNotNull)
            {
                entity.Spare.IdManufacturerCatalog = newId;
            }

            // Once IsOldCopyNonEmpty is true it stays true here. When it is false, it becomes true
            // only if the section id changed the old copy.
            entity.Spare.ChangeInfo.IsOldCopyNonEmpty = entity.Spare.ChangeInfo.IsOldCopyNonEmpty ? true : oldCopyHasChanged;
            return hasBeenModified;
        }
        
        /// <summary>
        /// GetCountOfIncludedEntities is passed in so the paginator can take each spare's nested
        /// links into account as well as the spare itself.
        /// </summary>
        protected override List<SerializableSpare> GetPage_Added(int skipNumber, int number, out int actualNumberInPage)
        {
            return Managers.Import.Paginators.IncludedEntitiesPaginator<SerializableSpare>.GetPage(
                                skipNumber, number, out actualNumberInPage, AddedList, GetCountOfIncludedEntities);
        }
        /// <summary>
        /// For example, a spare with 3 object spares and 2 job spares gives 5.
        /// </summary>
        private int GetCountOfIncludedEntities(SerializableSpare entity)
        {
            return entity.ObjectSpares.Count + entity.JobSpares.Count;
        }
    }
}
