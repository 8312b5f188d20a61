/*
 * Imports owner-file records of one file type from a package into the database. The added and
 * modified lists are taken from the package's shared owner-file lists, filtered by OwnerType.
 * FileInfoHelper copies the change info and fields. An added record whose owner cannot be resolved
 * becomes a remove command instead of being saved. File content is written separately through
 * SetFileDataAndSave.
 */
using DBServices;
using DBServices.EI.Import;
using DBServices.Files;
using DBServices.UsualEntity;
using ImportExport.SerializableEntities;

namespace ImportExport.Managers.Converters
{
    public abstract class OwnerFileEntityFromSerializeConverter<DbE, DbEOwner> : ManagedByTwoEntityFromSerializeConverter<SerializableOwnerFile, DbE>, IFromFileConverter
        where DbE : IOwnerFile, IChangingEntityFileInfo, IChangingEntity
        where DbEOwner:IChangingEntity
    {



        public abstract FileTypeVariants OwnerType { get; }

        /// <summary>
        /// Each read builds a new filtered list ordered by IdOuter.
        /// </summary>
        protected override System.Collections.Generic.List<SerializableOwnerFile> AddedList
        {
            get
            {
                return FileConverterManager.GetListAdded(Package, OwnerType);
            }
        }

        protected override System.Collections.Generic.List<SerializableOwnerFile> ModifiedList
        {
            get
            {
                return FileConverterManager.GetListModified(Package, OwnerType);
            }
        }

        protected override void FormSpecialChangeInfosForAdding(SerializableOwnerFile serializeEntity, DbE newEntity)
        {
            FileInfoHelper.SetChangeInfoForAdding_InDbEntity(serializeEntity, newEntity, true,ImportArgs, IsRecovering);
        }

        protected override void FormSpecialChangeInfosForModify(SerializableOwnerFile serializeEntity, DbE entity)
        {
            FileInfoHelper.SetChangeInfoForModify_InDbEntity(serializeEntity, entity, true, ImportArgs, IsRecovering);
        }

        private bool CheckRequiredLink(SerializableOwnerFile serializeEntity, DbE checkedEntity)
        {
            ComplexFieldHelper complexFieldHelper = new ComplexFieldHelper(DbImportManager);
            // An IdOwner of 0 is treated as not yet known and passed as null.
            int? ifWhatKnowing = checkedEntity.IdOwner == 0 ? (int?)null : checkedEntity.IdOwner;
            bool useOuterId;
            // A true result from CheckComplexField counts as a missing owner. Otherwise, when the
            // outer id was used, the owner id resolved by the helper replaces the entity's
            // IdOwner.
            if (complexFieldHelper.CheckComplexField<DbEOwner>(ref ifWhatKnowing, out useOuterId, serializeEntity.IdOwner, serializeEntity.IdOwnerOuter))
                return false;
            else 
            {
                if(useOuterId)
                    checkedEntity.IdOwner = ifWhatKnowing.Value;
                return true;
            }
        }

        protected override bool CheckRequiredComplexProperty(SerializableOwnerFile serializeEntity, DbE checkedEntity)
        {
            // Only additions are checked; modified records keep their existing owner link and
            // pass.
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                if (!CheckRequiredLink(serializeEntity, checkedEntity))
                {
                    // A rejected addition is answered with a remove command dated with the import
                    // date.
                    CreateRemoveCommand(serializeEntity, checkedEntity, ImportArgs.Date);
                    return false;
                }
            }
            return true;
        }

        public virtual void SetFileDataAndSave(string archivePacketPath, string fileName, int idOuter, ImportManager dbImportManager,
            ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
        {
            // Stores the import manager first, since other members read DbImportManager.
            DbImportManager = dbImportManager;
            new FileContentImporer< DbE>(DbImportManager).SetFileDataAndSave(archivePacketPath,fileName,idOuter, eiPackage, stepStatistic);
        }



        protected override void ImportAtCompany(SerializableOwnerFile serializeEntity, DbE entity)
        {
            FileInfoHelper.SetFieldsInDbEntity(serializeEntity, entity);
        }

        /// <summary>
        /// The ship copies fields the same way as the company.
        /// </summary>
        protected override void ImportAtShip(SerializableOwnerFile serializeEntity, DbE entity)
        {
            FileInfoHelper.SetFieldsInDbEntity(serializeEntity, entity);
        }
    }
}
