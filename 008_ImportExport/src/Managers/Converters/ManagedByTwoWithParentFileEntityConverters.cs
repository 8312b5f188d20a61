/*
 * Converts job-file links, object-spare links and store items between database entities and a
 * serializable package, in both directions. Export converters copy each entity's own ids into the
 * "Outer" fields and the referenced entity's IDOuter into the plain id fields. Their FinishActions
 * step then moves each link whose target file or spare is being added in the same package into
 * that parent's own list, so that only the other links stay in the package's top-level add list.
 * Import converters read the package's add and modify lists, build new database entities and copy
 * their fields. They resolve each reference through ComplexFieldHelper, which can leave an id
 * unchanged or write back a replacement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using DBServices;
using DBServices.PMS;
using DBServices.EI.Import;
using ImportExport.Managers.Import;
using ImportExport.SerializableEntities;
using ImportManager = DBServices.EI.Import.ImportManager;

namespace ImportExport.Managers.Converters
{
    #region ForExport

    /// <summary>
    /// Base for export converters whose entity links a file to an owner. Subclasses call
    /// GetRefWithoutFile from FinishActions and name the list on a file that receives nested links.
    /// </summary>
    public abstract class ManagedByTwoWithParentFileEntityToSerializeConverter<DbE, SerializeE> :
       ManagedByTwoWithParentEntityToSerializeConverter<DbE, SerializeE>
       where DbE : IChangingEntity
       where SerializeE : ManagedByTwoWithParentFile, new()
    {
        protected ManagedByTwoWithParentFileEntityToSerializeConverter() { }
        public ManagedByTwoWithParentFileEntityToSerializeConverter
            (DBServices.EI.Export.ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        /// <summary>
        /// Each link whose IdShipFileInfoOuter equals the IdOuter of a file in addedFiles is
        /// appended to that file's list; every other link is returned. Example: links pointing to
        /// outer files 5 and 9, with only file 5 added, gives link 5 nested under file 5 and a
        /// returned list holding link 9. Null or empty input gives a new empty list, never null.
        /// addedFiles must be non-null whenever fileRefs has items.
        /// </summary>
        protected List<SerializeE> GetRefWithoutFile(List<SerializeE> fileRefs, List<SerializableFile> addedFiles)
        {
            List<SerializeE> remainRefs = new List<SerializeE>();

            if (fileRefs == null || fileRefs.Count() == 0)
                return remainRefs;

            foreach (var spareRef in fileRefs)
            {
                // Find returns the first match, so if two added files share an IdOuter, only the
                // first one receives the link.
                SerializableFile file = addedFiles.Find(item => { return (item.IdOuter == spareRef.IdShipFileInfoOuter); });
                if (file != null)
                    GetRefListInPackage(file).Add(spareRef);
                else
                    remainRefs.Add(spareRef);
            }

            return remainRefs;
        }

        /// <summary>
        /// Must return the file's own list instance, because GetRefWithoutFile appends to it in
        /// place.
        /// </summary>
        protected abstract List<SerializeE> GetRefListInPackage(SerializableFile fFile);
    }

    #endregion

    # region JobFile

    public class JobFileToSerializeConverter :
       ManagedByTwoWithParentFileEntityToSerializeConverter<PMS_Job_File, SerializableJobFile>
    {
        public JobFileToSerializeConverter() { }

        public JobFileToSerializeConverter(DBServices.EI.Export.ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        protected override List<SerializableJobFile> Package_ListForAdd
        {
            get { return Package.JobFilesToAdd; }
            set { Package.JobFilesToAdd = value; }
        }

        protected override List<SerializableJobFile> Package_ListForEdit
        {
            get { return Package.JobFilesToModify; }
            set { Package.JobFilesToModify = value; }
        }

        /// <summary>
        /// The cast to PMS_ChangingEntity reaches IDOuter on the referenced file info.
        /// FileInfo_Ship and Owner must both be loaded and non-null.
        /// </summary>
        protected override void SetFields(SerializableJobFile serializableEntity, PMS_Job_File entity)
        {
            serializableEntity.IdShipFileInfoOuter = entity.IdShipFileInfo;
            serializableEntity.IdShipFileInfo = ((PMS_ChangingEntity)entity.FileInfo_Ship).IDOuter;
            serializableEntity.IdFileOwnerOuter = entity.IdFileOwner;
            serializableEntity.IdFileOwner = entity.Owner.IDOuter;
        }

        /// <summary>
        /// Replaces the package's job-file add list with the leftover links. Links to files added
        /// in this package travel inside those files' JobFiles lists instead.
        /// </summary>
        protected override void FinishActions()
        {
            Package_ListForAdd = GetRefWithoutFile(_addedSerializeEntities, Package.FilesToAdd);
        }

        protected override List<SerializableJobFile> GetRefListInPackage(SerializableFile file)
        {
            return file.JobFiles;
        }
    }

    public class JobFileFromSerializeConverter :
       ManagedByTwoWithParentEntityFromSerializeConverter<SerializableJobFile, PMS_Job_File>
    {
        public JobFileFromSerializeConverter() { }

        public JobFileFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        { }

        protected override List<SerializableJobFile> AddedList
        {
            get { return Package.JobFilesToAdd; }
        }

        protected override List<SerializableJobFile> ModifiedList
        {
            get { return Package.JobFilesToModify; }
        }

        /// <summary>
        /// A job-file link carries only its two references, which CheckRequiredComplexProperty
        /// resolves, so there are no plain fields to copy.
        /// </summary>
        protected override void SetFieldsInNewEntity(SerializableJobFile serializeEntity, PMS_Job_File entity)
        { }

        protected override PMS_Job_File CreateDbEntity()
        {
            return new PMS_Job_File();
        }

        /// <summary>
        /// Only additions are checked; modified links return true at once. When hasParent is true,
        /// the file reference is skipped and only the owner job is resolved. If a check returns
        /// true, a remove command dated ImportArgs.Date is queued and false is returned, and any
        /// later check is skipped.
        /// </summary>
        protected override bool CheckRequiredComplexProperty(SerializableJobFile serializeEntity, PMS_Job_File entity, bool hasParent)
        {
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                var helper = new ComplexFieldHelper(DbImportManager);

                if (!hasParent)
                {
                    // A zero id counts as unset and is passed as null, so the helper works from
                    // the serialized plain and outer ids. Example: IdShipFileInfo 0 gives null,
                    // and 12 gives 12.
                    int? idShipFileInfo = entity.IdShipFileInfo != 0 ? (int?)entity.IdShipFileInfo : null;
                    bool isNeedSetNewId;
                    if (helper.CheckComplexField<PMS_FileInfo_Ship>(ref idShipFileInfo, out isNeedSetNewId,
                                                                    serializeEntity.IdShipFileInfo, serializeEntity.IdShipFileInfoOuter))
                    {
                        CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
                        return false;
                    }
                    // The resolved id is written back only when the helper asks for it. Otherwise
                    // the entity keeps the id it already had.
                    if (isNeedSetNewId)
                        entity.IdShipFileInfo = idShipFileInfo.Value;
                }

                int? idFileOwner = entity.IdFileOwner != 0 ? (int?)entity.IdFileOwner : null;
                bool isNeedSetNewIdOwner;
                if (helper.CheckComplexField<PMS_Job>(ref idFileOwner, out isNeedSetNewIdOwner,
                                                      serializeEntity.IdFileOwner, serializeEntity.IdFileOwnerOuter))
                {
                    CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
                    return false;
                }
                if (isNeedSetNewIdOwner)
                    entity.IdFileOwner = idFileOwner.Value;
            }
            return true;
        }
    }

    #endregion

    #region Spare

    #region ToSerialize

    /// <summary>
    /// Exports object-spare links. It does not derive from the file-based base class, so it carries
    /// its own nesting step keyed on spares rather than files.
    /// </summary>
    public class ObjectSpareToSerializeConverter :
       ManagedByTwoWithParentEntityToSerializeConverter<PMS_Object_Spare, SerializableObjectSpare>
    {
        public ObjectSpareToSerializeConverter() { }

        public ObjectSpareToSerializeConverter(DBServices.EI.Export.ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        protected override List<SerializableObjectSpare> Package_ListForAdd
        {
            get { return Package.ObjectSparesToAdd; }
            set { Package.ObjectSparesToAdd = value; }
        }

        protected override List<SerializableObjectSpare> Package_ListForEdit
        {
            get { return Package.ObjectSparesToModify; }
            set { Package.ObjectSparesToModify = value; }
        }

        /// <summary>
        /// Same id mapping as the job-file converter, plus RequiredNumber, which is the only plain
        /// value this link carries.
        /// </summary>
        protected override void SetFields(SerializableObjectSpare serializableEntity, PMS_Object_Spare entity)
        {
            serializableEntity.IdSpareOuter = entity.IdSpare;
            serializableEntity.IdSpare = ((PMS_ChangingEntity)entity.Spare).IDOuter;
            serializableEntity.IdSpareOwnerOuter = entity.IdSpareOwner;
            serializableEntity.IdSpareOwner = entity.Owner.IDOuter;
            serializableEntity.RequiredNumber = entity.RequiredNumber;
        }

        /// <summary>
        /// Links to spares added in this package are nested in each spare's ObjectSpares list; only
        /// the rest stay in ObjectSparesToAdd.
        /// </summary>
        protected override void FinishActions()
        {
            Package_ListForAdd = GetObjRefWithoutSpare(_addedSerializeEntities, Package.SparesToAdd);
        }

        /// <summary>
        /// Works like GetRefWithoutFile, but it matches IdSpareOuter against each added spare's
        /// IdOuter and appends to ObjectSpares. Null or empty spareRefs gives an empty list.
        /// </summary>
        private List<SerializableObjectSpare> GetObjRefWithoutSpare(List<SerializableObjectSpare> spareRefs,
                                                                    List<SerializableSpare> addedSpares)
        {
            List<SerializableObjectSpare> remainRefs = new List<SerializableObjectSpare>();

            if (spareRefs == null || spareRefs.Count() == 0)
                return remainRefs;

            foreach (var spareRef in spareRefs)
            {
                SerializableSpare spare = addedSpares.Find(item => { return (item.IdOuter == spareRef.IdSpareOuter); });
                if (spare != null)
                    spare.ObjectSpares.Add(spareRef);
                else
                    remainRefs.Add(spareRef);
            }

            return remainRefs;
        }
    }

    #endregion

    #region FromSerialize

    public class ObjectSpareFromSerializeConverter :
       ManagedByTwoWithParentEntityFromSerializeConverter<SerializableObjectSpare, PMS_Object_Spare>
    {
        public ObjectSpareFromSerializeConverter() { }

        public ObjectSpareFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        { }

        protected override List<SerializableObjectSpare> AddedList
        {
            get { return Package.ObjectSparesToAdd; }
        }

        protected override List<SerializableObjectSpare> ModifiedList
        {
            get { return Package.ObjectSparesToModify; }
        }


        /// <summary>
        /// RequiredNumber is the only value copied into a new link; its references are handled by
        /// CheckRequiredComplexProperty.
        /// </summary>
        protected override void SetFieldsInNewEntity(SerializableObjectSpare serializeEntity, PMS_Object_Spare entity)
        {
            entity.RequiredNumber = serializeEntity.RequiredNumber;
        }

        protected override PMS_Object_Spare CreateDbEntity()
        {
            return new PMS_Object_Spare();
        }

        /// <summary>
        /// The old copy is cleared before being refilled, so values from an earlier import do not
        /// linger. The result of SetCopyFields, which depends on IsUseTemplate, sets
        /// IsOldCopyNonEmpty.
        /// </summary>
        protected override void FormCopy(SerializableObjectSpare serializeEntity, PMS_Object_Spare modifiedEntity)
        {
            modifiedEntity.OldCopy.Clear();
            modifiedEntity.ChangeInfo.IsOldCopyNonEmpty = SetCopyFields(serializeEntity, modifiedEntity, modifiedEntity.IsUseTemplate);
        }

        #region SetFieldsOnEditingByImport

        /// <summary>
        /// The entity's RequiredNumber changes only when the old copy's Set_RequiredNumber returns
        /// true, and that same result is what this method returns.
        /// </summary>
        protected override bool SetFieldsOnEditingByImportInShip(SerializableObjectSpare serializeEntity, PMS_Object_Spare objSpare)
        {
            var oldCopy = objSpare.OldCopy as PMS_RefSpare_OldCopy;

            bool isEdited = false;
            if (oldCopy.Set_RequiredNumber(serializeEntity.RequiredNumber))
            {
                isEdited = true;
                objSpare.RequiredNumber = serializeEntity.RequiredNumber;
            }

            return isEdited;
        }

        /// <summary>
        /// An edit made on the company side by a super user of a link that is not templated follows
        /// the same rule as an edit on the ship.
        /// </summary>
        protected override bool SetFieldsOnEditingByImportInCompanyFromSuperUserNotTemplated(
            SerializableObjectSpare serializeEntity, PMS_Object_Spare entity)
        {
            return SetFieldsOnEditingByImportInShip(serializeEntity, entity);
        }

        #endregion

        /// <summary>
        /// Mirrors the job-file check: for additions, the spare reference is resolved unless
        /// withParent is true, then the owning object is resolved. A true result from either check
        /// queues a remove command and rejects the link.
        /// </summary>
        protected override bool CheckRequiredComplexProperty(SerializableObjectSpare serializeEntity, PMS_Object_Spare entity, bool withParent)
        {
           
            if (serializeEntity.ChangeInfo.IsAdding)
            {
                var helper = new ComplexFieldHelper(DbImportManager);

                if (!withParent)
                {
                    int? idSpare = entity.IdSpare != 0 ? (int?)entity.IdSpare : null;
                    bool isNeedSetNewId;
                    if (helper.CheckComplexField<PMS_Spare_Ship>(ref idSpare, out isNeedSetNewId,
                                                                serializeEntity.IdSpare, serializeEntity.IdSpareOuter))
                    {
                        CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
                        return false;
                    }
                    if (isNeedSetNewId)
                        entity.IdSpare = idSpare.Value;
                }

                int? idSpareOwner = entity.IdSpareOwner != 0 ? (int?)entity.IdSpareOwner : null;
                bool isNeedSetNewIdOwner;
                if (helper.CheckComplexField<PMS_Object>(ref idSpareOwner, out isNeedSetNewIdOwner,
                                                            serializeEntity.IdSpareOwner, serializeEntity.IdSpareOwnerOuter))
                {
                    CreateRemoveCommand(serializeEntity, entity, CommandList, ImportArgs.Date);
                    return false;
                }
                if (isNeedSetNewIdOwner)
                    entity.IdSpareOwner = idSpareOwner.Value;
            }
            return true;
        }
    }

    #endregion

    #endregion

    #region StoreItem

    #region ToSerialize

    /// <summary>
    /// Exports store items as ship-managed entities; unlike the link converters, it has no nesting
    /// step.
    /// </summary>
    public class StoreItemToSerializeConvertor :
       ManagedByShipEntityToSerializeConverter<PMS_StoreItem, SerializableStoreItem>
    {
        public StoreItemToSerializeConvertor(DBServices.EI.Export.ExportManager exportManager, SerializablePackage package)
            : base(exportManager, package)
        { }

        protected override void SetFields(SerializableStoreItem serializableEntity, PMS_StoreItem entity)
        {
            // IdSpare_Ship.Value requires the store item to have a ship spare. Location and
            // section are sent only as outer ids, and the import side passes null for their plain
            // ids.
            serializableEntity.IdSpareOuter = entity.IdSpare_Ship.Value;
            serializableEntity.IdSpare = ((PMS_ChangingEntity)entity.SpareShip).IDOuter;
            serializableEntity.IdLocationOuter = entity.IdLocation;
            serializableEntity.IdStoreSectionOuter = entity.IdStoreSection;
            serializableEntity.Note = entity.Note;
            serializableEntity.Number = entity.Number;
            serializableEntity.NumberMinAdditionaly = entity.NumberMinAdditionaly;
            serializableEntity.IsActive = entity.IsActive;
        }

        protected override List<SerializableStoreItem> Package_ListForAdd
        {
            get { return Package.StoreItemsToAdd; }
            set { Package.StoreItemsToAdd = value; }
        }

        protected override List<SerializableStoreItem> Package_ListForEdit
        {
            get { return Package.StoreItemsToModify; }
            set { Package.StoreItemsToModify = value; }
        }
    }

    #endregion

    #region FromSerialize

    public class StoreItemFromSerializeConverter :
       ManagedByShipEntityFromSerializeConverter<SerializableStoreItem, PMS_StoreItem>
    {
        public StoreItemFromSerializeConverter() { }

        public StoreItemFromSerializeConverter(SerializablePackage package, ImportManager dbImportManager, ImportArgs args)
            : base(package, dbImportManager, args)
        { }

        protected override List<SerializableStoreItem> AddedList
        {
            get { return Package.StoreItemsToAdd; }
        }

        protected override List<SerializableStoreItem> ModifiedList
        {
            get { return Package.StoreItemsToModify; }
        }

        protected override void SetFieldsInNewEntity(SerializableStoreItem serializeEntity, PMS_StoreItem newEntity)
        {
            newEntity.Note = serializeEntity.Note;
            newEntity.Number = serializeEntity.Number;
            newEntity.NumberMinAdditionaly = serializeEntity.NumberMinAdditionaly;
            newEntity.IsActive = serializeEntity.IsActive;
        }

        protected override PMS_StoreItem CreateDbEntity()
        {
            return new PMS_StoreItem();
        }

        /// <summary>
        /// Modifications are applied only in the Company module; in any other module, modified
        /// store items keep their current field values.
        /// </summary>
        protected override void ModifyFields(SerializableStoreItem serializeEntity, PMS_StoreItem modifiedEntity)
        {
            if (AppManager.CommonInfo.Module == CommonProgrammInfo.TypeModule.Company)
            {
                modifiedEntity.Note = serializeEntity.Note;
                modifiedEntity.Number = serializeEntity.Number;
                modifiedEntity.NumberMinAdditionaly = serializeEntity.NumberMinAdditionaly;
                modifiedEntity.IsActive = serializeEntity.IsActive;
            }
        }

        /// <summary>
        /// Resolves the optional location and store section references. The |= operator makes both
        /// checks run even when the first one returns true, and the method reports true if either
        /// check does.
        /// </summary>
        protected override bool CheckAndSetOptionalComplexProperty(SerializableStoreItem serializeEntity, PMS_StoreItem entity)
        {
            var helper = new ComplexFieldHelper(DbImportManager);
            bool isModified = false;

            // These ids are nullable, so the value written back may be null, which clears the
            // reference.
            int? idLocation = entity.IdLocation;
            bool isNeedSetNewId;
            isModified = helper.CheckComplexField<PMS_StoreLocation>(ref idLocation, out isNeedSetNewId,
                                                                           null, serializeEntity.IdLocationOuter);
            if (isNeedSetNewId)
                entity.IdLocation = idLocation;


            int? idStoreSection = entity.IdStoreSection;
            bool isNeedSetNewIdStoreSection;
            isModified |= helper.CheckComplexField<PMS_StoreSection>(ref idStoreSection, out isNeedSetNewIdStoreSection,
                                                                          null, serializeEntity.IdStoreSectionOuter);
            if (isNeedSetNewIdStoreSection)
                entity.IdStoreSection = idStoreSection;

            return isModified;
        }

        /// <summary>
        /// Only additions are checked. Unlike the link converters, a true result from the check
        /// returns false without queuing a remove command.
        /// </summary>
        protected override bool CheckRequiredComplexProperty(SerializableStoreItem serializeEntity, PMS_StoreItem entity)
        {

            if (serializeEntity.ChangeInfo.IsAdding)
            {
                var helper = new ComplexFieldHelper(DbImportManager);


                // The id is kept when it is non-zero or null, so only zero becomes null. Example:
                // 0 gives null, 7 gives 7, and null stays null.
                int? idSpare = (entity.IdSpare_Ship != 0 || entity.IdSpare_Ship == null) ? entity.IdSpare_Ship : null;
                bool isNeedSetNewId;
                if (helper.CheckComplexField<PMS_Spare_Ship>(ref idSpare, out isNeedSetNewId,
                                                            serializeEntity.IdSpare, serializeEntity.IdSpareOuter))
                {
                    return false;
                }
                if (isNeedSetNewId)
                    entity.IdSpare_Ship = idSpare.Value;

                // The spare is loaded by its outer id or by the resolved id so that its IdSpareLib
                // can be copied onto the new item. If no spare is found, the item is rejected.
                PMS_Spare_Ship spare = DbImportManager.GetByIdOrIDOuter<PMS_Spare_Ship>(serializeEntity.IdSpareOuter, idSpare, true);
                if (spare == null)
                    return false;
                entity.IdSpareLib = spare.IdSpareLib;
            }
            return true;
        }
    }
    #endregion

    #endregion
}
