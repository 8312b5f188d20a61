/*
 * Base class for importing the owner-file infos of one owner type. The added and modified lists
 * are the package's owner-file lists filtered by OwnerType, and FileInfoHelper copies fields and
 * change info into the database entity. An added entry whose owner cannot be resolved through
 * ComplexFieldHelper becomes a remove command and is rejected; modified entries skip that check.
 * The IFromFileConverter members hand file contents to FileContentImporer using the
 * DbImportManager the converter currently holds.
 */
using System.Collections.Generic;
using BaseLib;
using DBServices;
using DBServices.EI.Import;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportExport.Managers.OwnedFile;
using DBServices.Files;
using DBServices.UsualEntity;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters.OwnedFile
{
    public abstract class OwnerFileEntityFromSerializeConverter<DbE, DbEOwner> : ManagedByTwoEntityFromSerializeConverter<SerializableOwnerFile, DbE>, IFromFileConverter, Converters.IFromFileConverter
        where DbE : IOwnerFile, IChangingEntityFileInfo, IChangingEntity
        where DbEOwner : IChangingEntity
    {
        /// <summary>
        /// Selects which package entries this converter reads. OwnedFileHelperFrom expects no two
        /// converters to share a value.
        /// </summary>
        public abstract FileTypeVariants OwnerType { get; }



        /// <summary>
        /// For the converter lists, which give the package, the import manager and the arguments
        /// at each step.
        /// </summary>
        protected OwnerFileEntityFromSerializeConverter() { }

        public OwnerFileEntityFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        {
        }

        protected override List<SerializableOwnerFile> AddedList
        {
            get { return OwnedFileHelper.GetListAdded(Package, OwnerType); }
        }

        protected override List<SerializableOwnerFile> ModifiedList
        {
            get { return OwnedFileHelper.GetListModified(Package, OwnerType); }
        }

        protected override void FormSpecialChangeInfosForAdding(SerializableOwnerFile serializeEntity, DbE newEntity)
        {
            FileInfoHelper.SetChangeInfoForAdding_InDbEntity(serializeEntity, newEntity, ImportArgs);
        }

        protected override void SetFieldsInNewEntity(SerializableOwnerFile serializeEntity, DbE entity)
        {
            FileInfoHelper.SetFieldsInDbEntity(serializeEntity, entity);
        }
        
        protected override void FormSpecialChangeInfosForModify(SerializableOwnerFile serializeEntity, DbE entity)
        {
            FileInfoHelper.SetChangeInfoForModify_InDbEntity((ISerializableFileInfo)serializeEntity, entity, ImportArgs);
        }

        protected override void ModifyFields(SerializableOwnerFile serializeEntity, DbE entity)
        {
            FileInfoHelper.SetFieldsInDbEntity(serializeEntity, entity);
        }

        /// <summary>
        /// Проверка ссылки
        /// </summary>
        private bool CheckRequiredLink(SerializableOwnerFile serializeEntity, DbE checkedEntity)
        {
  
            // An IdOwner of 0 counts as no link and is passed as null. A true result from
            // CheckComplexField is the failure case here. When it reports a change, the resolved
            // id is written back to IdOwner.
            ComplexFieldHelper complexFieldHelper = new ComplexFieldHelper(DbImportManager);
            int? innerId;
            bool isChanged;

            innerId = (checkedEntity.IdOwner == 0) ? null : (int?)checkedEntity.IdOwner;
            isChanged = false;
            if (complexFieldHelper.
                CheckComplexField<DbEOwner>(ref innerId, out isChanged, serializeEntity.IdOwner, serializeEntity.IdOwnerOuter))
            {
                return false;
            }
            if (isChanged)
            {
                checkedEntity.IdOwner = innerId.Value;
            }
            return true;
        }

        /// <summary>
        /// Only added entries are checked. On failure, a remove command dated ImportArgs.Date goes
        /// into CommandList and the entity is refused.
        /// </summary>
        protected override bool CheckRequiredComplexProperty(SerializableOwnerFile serializeEntity, DbE checkedEntity)
        {
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                if (!CheckRequiredLink(serializeEntity, checkedEntity))
                {
                    CreateRemoveCommand(serializeEntity, checkedEntity, CommandList, ImportArgs.Date);
                    return false;
                }
            }
            return true;
        }
        #region Реализация IFromFileConverter

        /// <summary>
        /// Virtual so that a subclass can replace the content import. The base uses whatever
        /// DbImportManager the converter holds at the time of the call.
        /// </summary>
        public virtual void SetFileDataAndSave(string archivePacketPath, string fileName, int idOuter, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
        {

            new FileContentImporer<DbE>(DbImportManager).SetFileDataAndSave(archivePacketPath, fileName, idOuter, eiPackage, stepStatistic);

        }

        public void SetFileDataAndSave(string archivePacketPath, string fileName, int idOuter, ImportManager dbImportManager, ExportImportPackage eiPackage, ExportImportStepStatistic stepStatistic)
        {
            // The given manager replaces the stored one and stays for later calls, so a converter
            // built with the parameterless constructor can still import contents.
            DbImportManager = dbImportManager;
            SetFileDataAndSave(archivePacketPath, fileName, idOuter, eiPackage, stepStatistic);
        }

        #endregion
    }


}
